/*
 * Holds a text string with its font, fill, layout and style flags, and keeps both the original
 * text and a version prepared for the font. Constructors chain from text alone up to text, font,
 * fill, layout and layout data, each one adding a piece.
 */
using System;

internal class TextLabel : LabelBase
{
	private string sourceText = string.Empty;

	private string layoutText = string.Empty;

	private ColorFill fill;

	private BrushBase layout;

	private FontBase font;

	private LayoutData layoutData;

	internal bool isBold;

	internal bool isItalic;

	internal bool isUnderlined;

	internal float spacing;

	internal float offset;

	internal ColorValue textColor;

	internal bool isVisible;

	public TextLabel()
	{
	}

	public TextLabel(string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029612780));
		}
		sourceText = text;
		// Without a font, the prepared text comes from the static ConfigureLayout, and a
		// constructor that takes a font may replace it.
		text = TextLayoutEngine.ConfigureLayout(text);
		layoutText = text;
	}

	public TextLabel(string text, FontBase textFont)
		: this(text)
	{
		if (textFont == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029612799));
		}
		font = textFont;
		// A TextLayoutEngine font with an encoding prepares the original text with that encoding,
		// and fonts that are not TextLayoutEngine keep the text unchanged.
		if (font is TextLayoutEngine engine && engine.TextEncoding != null)
		{
			layoutText = engine.ConfigureLayout(sourceText, engine.TextEncoding);
		}
		else if (font is TextLayoutEngine)
		{
			layoutText = TextLayoutEngine.ConfigureLayout(sourceText);
		}
		else
		{
			layoutText = sourceText;
		}
	}

	public TextLabel(string text, FontBase textFont, ColorFill textFill)
		: this(text, textFont)
	{
		fill = textFill;
	}

	public TextLabel(string text, FontBase textFont, BrushBase textLayout)
		: this(text, textFont)
	{
		layout = textLayout;
	}

	public TextLabel(string text, FontBase textFont, ColorFill textFill, BrushBase textLayout, LayoutData data)
		: this(text, textFont, textFill)
	{
		layout = textLayout;
		layoutData = data;
	}
}
