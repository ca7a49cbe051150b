/*
 * ListFieldOptionCollection: the options (/Opt) of a list or combo box field created on a page: ListFieldOption
 * items, each an export value with its display text. The field stores the list in its dictionary
 * as the object it stands for.
 */
/// <summary>
/// Options of a list field.
/// </summary>
internal sealed class ListFieldOptionCollection : ObjectEnumerable, ColumnSpecBase
{
	private readonly PdfFormFieldBase owner;

	internal ListFieldOptionCollection(PdfFormFieldBase owner)
	{
		this.owner = owner;
	}

	internal ListFieldOption this[int index] => (ListFieldOption)GetItems()[index];
}
