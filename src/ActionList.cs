/*
 * ActionList: the additional actions (/AA) of a form field's widget: the annotation triggers it
 * starts from (enter, exit, down, up, focus, blur in a StyleBundle) and the field triggers
 * keystroke (/K), format (/F), validate (/V) and calculate (/C). A field stores it in its widget
 * dictionary as the object it stands for.
 */
/// <summary>
/// Additional actions of a form field.
/// </summary>
internal sealed class ActionList : ColumnSpecBase
{
	private readonly StyleBundle annotationActions;

	internal ElementBase Keystroke;

	internal ElementBase Format;

	internal ElementBase Validate;

	internal ElementBase Calculate;

	internal ActionList(StyleBundle annotationActions)
	{
		this.annotationActions = annotationActions;
	}
}
