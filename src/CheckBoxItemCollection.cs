/*
 * CheckBoxItemCollection: the widgets of a check box field read from a document, in the order of its kids array.
 */
/// <summary>
/// The CheckBoxItem widgets of a CheckListItem.
/// </summary>
internal sealed class CheckBoxItemCollection : ObjectEnumerable
{
	/// <summary>
	/// One item per kid of the field; empty when the field has no kids (it is merged with its
	/// widget).
	/// </summary>
	internal CheckBoxItemCollection(CheckBoxFieldBase field)
	{
		ValueList kids = field.GetKids();
		for (int i = 0; kids != null && i < kids.Count(); i++)
			GetItems().Add(new CheckBoxItem(field, i, field.GetReader().ResolveObject(kids[i]) as PropertyBag));
	}

	internal CheckBoxItem this[int index] => (CheckBoxItem)GetItems()[index];
}
