/*
 * ListItem: one widget (kid) of a combo box field read from a document: the field it belongs to, its
 * position in the field's kids array and its widget dictionary (null when the kid did not resolve
 * to a dictionary).
 */
/// <summary>
/// A widget of a LoadedComboBoxField.
/// </summary>
internal sealed class ListItem
{
	private readonly LoadedComboBoxField field;

	private readonly int index;

	private readonly PropertyBag dictionary;

	internal ListItem(LoadedComboBoxField field, int index, PropertyBag dictionary)
	{
		this.field = field;
		this.index = index;
		this.dictionary = dictionary;
	}

	/// <summary>
	/// The widget dictionary.
	/// </summary>
	internal PropertyBag GetDictionary()
	{
		return dictionary;
	}
}
