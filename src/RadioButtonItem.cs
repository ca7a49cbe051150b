/*
 * RadioButtonItem: a radio button of a list control (NotifyingModel's items, RadioButtonListField's selection). Its
 * export value is the only member used in this code; nothing here creates one yet.
 */
internal sealed class RadioButtonItem
{
	/// <summary>
	/// The export value written as the field's V and AS entries when the button is selected.
	/// </summary>
	internal string Value;
}
