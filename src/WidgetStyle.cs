/*
 * WidgetStyle: the look of a form field's widget annotation: its rectangle (with location and
 * size views), highlighting mode, text alignment (/Q), annotation flags, appearance
 * characteristics (/MK) and border style (/BS).
 */
/// <summary>
/// Position and look of a widget.
/// </summary>
internal sealed class WidgetStyle
{
	private Rect bounds = Rect.Empty;

	internal HighlightMode HighlightMode = HighlightMode.Invert;

	internal TextAlignment TextAlignment;

	internal AnnotationFlag AnnotationFlags;

	internal WidgetAppearance WidgetAppearance = new WidgetAppearance();

	internal BorderFormat WidgetBorder = new BorderFormat();

	internal Rect Bounds
	{
		get { return bounds; }
		set { bounds = value; }
	}

	internal FloatPoint Location => bounds.GetLocation();

	internal AssetIndex Size => bounds.GetSize();

	/// <summary>
	/// Moves the rectangle, keeping its size.
	/// </summary>
	internal void SetLocation(FloatPoint location)
	{
		bounds.SetLocation(location);
	}

	/// <summary>
	/// Resizes the rectangle, keeping its location.
	/// </summary>
	internal void SetSize(AssetIndex size)
	{
		bounds.SetSize(size);
	}

	/// <summary>
	/// The widget's mouse and focus actions, which its additional-actions list starts from.
	/// </summary>
	internal StyleBundle Actions = new StyleBundle();
}
