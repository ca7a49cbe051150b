/// <summary>
/// Exposes the appearance settings of the widget that GetWidget returns.
/// </summary>
internal abstract class AppearanceOwner : AnnotationWidget
{
	/// <summary>
	/// A new field on the page, named by /T.
	/// </summary>
	internal AppearanceOwner(DocumentRenderer page, string name) : base(page, name)
	{
	}

	internal AppearanceOwner()
	{
	}

	public AppearanceSettings Appearance => GetWidget().Appearance;
}
