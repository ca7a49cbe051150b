/// <summary>
/// Exposes the appearance settings of the widget that GetWidget returns.
/// </summary>
internal abstract class AppearanceOwner : AnnotationWidget
{
	/// <summary>
	/// The field's widget annotation, made on first use; a new field shares its dictionary with
	/// its one widget.
	/// </summary>
	private StampAnnotation widget;

	public AppearanceOwner(DocumentRenderer renderer, string name)
		: base(renderer, name)
	{
	}

	internal AppearanceOwner()
	{
	}

	public AppearanceSettings Appearance => GetWidget().Appearance;

	/// <summary>
	/// The widget annotation of the field, made on first use over the field's dictionary.
	/// </summary>
	internal StampAnnotation GetWidget()
	{
		if (widget == null)
		{
			widget = new StampAnnotation(Rect.Empty, true);
			widget.SetAnnotationDictionary(GetOwnDictionary());
		}
		return widget;
	}
}
