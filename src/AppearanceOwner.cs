/// <summary>
/// Exposes the appearance settings of the widget that GetWidget returns.
/// </summary>
internal abstract class AppearanceOwner : AnnotationWidget
{
	public AppearanceSettings Appearance => GetWidget().Appearance;
}
