/*
 * Holds a text's placement settings: bounds, a separator, a start index and length, visibility,
 * alignment, a lock flag, a font and an optional inset. The constructors pass the text to SetText and
 * then the style to SetStyleName.
 */
#pragma warning disable
internal sealed partial class TextStyle2 : AnnotationBase
{
	internal string description = string.Empty;

	private string styleName;

	private float left;

	private float top;

	private float width;

	private float height;

	private char separator;

	private int startIndex;

	private int length;

	private bool isVisible;

	private object alignment;

	internal bool isLocked2;

	private string fontName;

	private RectangleInset inset;

	private bool hasInset;

	internal TextStyle2(string text)
	{
		SetText(text);
	}

	internal TextStyle2()
	{
	}

	internal TextStyle2(string text, string style)
	{
		SetText(text);
		SetStyleName(style);
	}

	/// <summary>
	/// Takes the text the settings are for.
	/// </summary>
	private void SetText(string text)
	{
		description = text ?? string.Empty;
	}

	/// <summary>
	/// Takes the name of the style the text is placed with.
	/// </summary>
	private void SetStyleName(string style)
	{
		styleName = style;
	}
}
