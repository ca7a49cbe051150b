/*
 * Collects the settings used to draw text: font, layout, text, alignment, spacing, scale, colours,
 * rotation and a list of text items. The parameterless constructor picks a Helvetica engine at
 * size 3, the shared default layout, empty text and left alignment. The other constructor stores
 * the given text, font and layout without checks.
 */
using System.Collections.Generic;

internal sealed class TextStyleSettings
{
	internal bool isEnabled = true;

	private FontBase font;

	private BrushBase layout;

	private string text;

	private TextAlignment alignment;

	internal bool autoSize;

	internal Rect bounds = Rect.Empty;

	internal float lineSpacing;

	private float characterSpacing;

	private int lineCount;

	private NodeKey color = NodeKey.GetDefault();

	private float wordSpacing;

	private float indent;

	private string fontName;

	private FontBase fallbackFont;

	/// <summary>
	/// The items list exists from construction, so both constructors leave it empty but not null.
	/// </summary>
	internal List<TextItem> items = new List<TextItem>();

	private float scaleX;

	private float scaleY;

	private BrushBase secondaryLayout;

	private FontStyleFlags fontStyle;

	private FontStyleFlags defaultFontStyle;

	/// <summary>
	/// The family starts as TimesRoman even though the default font built by the parameterless
	/// constructor uses Helvetica.
	/// </summary>
	private FontFamilyName fontFamily = FontFamilyName.TimesRoman;

	private float fontSize;

	private float baseline = float.MinValue;

	private bool rightToLeft;

	private ColorValue backgroundColor = new ColorValue(byte.MaxValue, byte.MaxValue, byte.MaxValue);

	private float rotation;

	internal TextFormat format;

	internal bool isDirty;

	private TextRun textRun;

	private TextRenderer renderer;

	public TextStyleSettings()
	{
		font = new TextLayoutEngine(FontFamilyName.Helvetica, 3f);
		layout = ObjectCache.GetDefaultLayout();
		text = string.Empty;
		alignment = TextAlignment.Left;
	}

	public TextStyleSettings(string textValue, FontBase textFont, BrushBase textLayout)
	{
		text = textValue;
		font = textFont;
		layout = textLayout;
	}
}
