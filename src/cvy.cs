/*
 * cvy: the options (/Opt) of a list or combo box field created on a page: DocumentProperties
 * items, each an export value with its display text. The field stores the list in its dictionary
 * as the object it stands for.
 */
/// <summary>
/// Options of a list field.
/// </summary>
internal sealed class cvy : ObjectEnumerable, ColumnSpecBase
{
	private readonly ControlBase2 owner;

	internal cvy(ControlBase2 owner)
	{
		this.owner = owner;
	}

	internal DocumentProperties this[int index] => (DocumentProperties)GetItems()[index];
}
