/*
 * CheckBoxItem: one widget (kid) of a check box field read from a document: the field it belongs
 * to, its position in the field's kids array and its widget dictionary (null when the kid did not
 * resolve to a dictionary). Its checked state is its appearance state (/AS).
 */
/// <summary>
/// A widget of a CheckListItem.
/// </summary>
internal sealed class CheckBoxItem
{
	private readonly CheckBoxFieldBase field;

	private readonly int index;

	private readonly PropertyBag dictionary;

	internal CheckBoxItem(CheckBoxFieldBase field, int index, PropertyBag dictionary)
	{
		this.field = field;
		this.index = index;
		this.dictionary = dictionary;
	}

	/// <summary>
	/// Whether the widget shows its on state: its /AS names a state other than Off.
	/// </summary>
	internal bool IsChecked()
	{
		NormalizedString state = dictionary == null ? null : PdfReader.Resolve(dictionary.Get("AS")) as NormalizedString;
		return state != null && state.GetText() != "Off";
	}

	/// <summary>
	/// Checks or clears the widget: its /AS and the field's /V become the widget's on state or Off.
	/// </summary>
	internal void SetChecked(bool value)
	{
		string state = value ? CheckBoxFieldBase.OnState(dictionary) : "Off";
		if (dictionary != null)
			dictionary.Set("AS", state);
		field.GetFieldDictionary().Set("V", state);
	}
}
