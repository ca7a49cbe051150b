/*
 * CheckableWidgetBase: the base of StyledWidget, a widget (check box or radio button) that shows a mark: the
 * widget's appearance characteristics hold the mark's caption.
 */
internal abstract class CheckableWidgetBase : AnnotationWidget
{
	/// <summary>
	/// The widget's appearance settings (its /MK characteristics among them).
	/// </summary>
	internal WidgetStyle GetAppearance()
	{
		return base.GetAppearance();
	}
}
