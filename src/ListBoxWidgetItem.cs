/*
 * ListBoxWidgetItem: one widget (kid) of a list box field read from a document: the field it belongs to, its
 * position in the field's kids array and its widget dictionary (null when the kid did not resolve
 * to a dictionary).
 */
/// <summary>
/// A widget of a ChoiceWidget.
/// </summary>
internal sealed class ListBoxWidgetItem
{
	private readonly ChoiceWidget field;

	private readonly int index;

	private readonly PropertyBag dictionary;

	internal ListBoxWidgetItem(ChoiceWidget field, int index, PropertyBag dictionary)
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
