/*
 * The font behind a public PdfFont. The factories build the inner font: a standard font, a
 * standard CJK font, or an embedded TrueType font from a file, a stream, bytes or an installed
 * family. The handle remembers which standard font or system family it was made from, forwards
 * size and style changes to the inner font, and measures text in points. Asked for an embedding
 * font, a standard font hands out an embedded copy of its metric-compatible installed font, so
 * text beyond the standard fonts' character set can be shown.
 */
using System.IO;

internal sealed class FontHandle
{
	private readonly FontBase font;

	private readonly DefaultValues options;

	private StandardFontType? standardFont;

	private string systemFontName;

	private EmbeddedFont embeddedCopy;

	internal FontHandle(FontBase font, DefaultValues options)
	{
		this.font = font;
		this.options = options;
	}

	/// <summary>
	/// The standard fonts by StandardFontType number: family and style.
	/// </summary>
	private static readonly FontFamilyName[] standardFamilies = { FontFamilyName.Courier, FontFamilyName.Courier, FontFamilyName.Courier, FontFamilyName.Courier, FontFamilyName.Helvetica, FontFamilyName.Helvetica, FontFamilyName.Helvetica, FontFamilyName.Helvetica, FontFamilyName.Symbol, FontFamilyName.TimesRoman, FontFamilyName.TimesRoman, FontFamilyName.TimesRoman, FontFamilyName.TimesRoman, FontFamilyName.ZapfDingbats };

	private static readonly FontStyleFlags[] standardStyles = { FontStyleFlags.Regular, FontStyleFlags.Bold, FontStyleFlags.Bold | FontStyleFlags.Italic, FontStyleFlags.Italic, FontStyleFlags.Regular, FontStyleFlags.Bold, FontStyleFlags.Bold | FontStyleFlags.Italic, FontStyleFlags.Italic, FontStyleFlags.Regular, FontStyleFlags.Bold, FontStyleFlags.Bold | FontStyleFlags.Italic, FontStyleFlags.Italic, FontStyleFlags.Regular, FontStyleFlags.Regular };

	internal static FontHandle CreateStandard(StandardFontType type, float size, DefaultValues options)
	{
		int index = (int)type;
		if (index < 0 || index >= standardFamilies.Length)
			index = (int)StandardFontType.Helvetica;
		FontHandle handle = new FontHandle(new TextLayoutEngine(standardFamilies[index], size, standardStyles[index]), options);
		handle.standardFont = (StandardFontType)index;
		return handle;
	}

	internal static FontHandle CreateCjk(int family, float size, DefaultValues options)
	{
		return new FontHandle(new LabelBlock((StandardCjkFont)family, size, FontStyleFlags.Regular), options);
	}

	/// <summary>
	/// A TrueType font from the file; a missing file is a font error.
	/// </summary>
	internal static FontHandle CreateFromFile(string path, float size, DefaultValues options)
	{
		if (!File.Exists(path))
		{
			throw new FontException("Font file not found: " + path);
		}
		using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
		{
			return CreateFromStream(stream, size, options);
		}
	}

	internal static FontHandle CreateFromStream(Stream stream, float size, DefaultValues options)
	{
		return new FontHandle(new EmbeddedFont(stream, size, FontStyleFlags.Regular), options);
	}

	internal static FontHandle CreateFromBytes(byte[] data, float size, FontStyleFlags style, DefaultValues options)
	{
		FontHandle handle = new FontHandle(new EmbeddedFont(new MemoryStream(data), size, style), options);
		handle.font.SetStyle(style);
		return handle;
	}

	/// <summary>
	/// The installed font of the family that best matches the style; underline and strikeout are
	/// kept on the font.
	/// </summary>
	internal static FontHandle CreateFromSystemFont(string familyName, float size, FontStyleFlags style, DefaultValues options)
	{
		FontHandle handle = new FontHandle(new EmbeddedFont(familyName, size, style), options);
		handle.font.SetStyle(style);
		handle.systemFontName = familyName;
		return handle;
	}

	internal static LayoutData GetLayoutData()
	{
		return new LayoutData();
	}

	internal FontBase GetFont()
	{
		return font;
	}

	/// <summary>
	/// The font to draw with. A standard font asked to embed gives an embedded copy of its
	/// substitute font at the current size and style; every other font is already what is drawn.
	/// </summary>
	internal FontBase GetFontObject(bool embed)
	{
		TextLayoutEngine standard = font as TextLayoutEngine;
		if (!embed || standard == null || standard.Substitute == null)
			return font;
		if (embeddedCopy == null)
			embeddedCopy = new EmbeddedFont(new MemoryStream(standard.Substitute.GetFontFile()), font.GetSize(), font.GetStyle());
		embeddedCopy.SetSize(font.GetSize());
		embeddedCopy.SetStyle(font.GetStyle());
		return embeddedCopy;
	}

	internal string GetFamilyName()
	{
		if (font is TextLayoutEngine)
			return ((TextLayoutEngine)font).GetFamily().ToString();
		if (font is EmbeddedFont)
			return ((EmbeddedFont)font).GetMetrics().FamilyName;
		return font.GetName();
	}

	internal float GetHeight()
	{
		return font.GetLineHeight();
	}

	internal float GetSize()
	{
		return font.GetSize();
	}

	internal void SetSize(float value)
	{
		font.SetSize(value);
	}

	internal StandardFontType? GetStandardFont()
	{
		return standardFont;
	}

	internal bool GetUnderline()
	{
		return (font.GetStyle() & FontStyleFlags.Underline) != 0;
	}

	internal void SetUnderline(bool value)
	{
		font.SetStyle(value ? font.GetStyle() | FontStyleFlags.Underline : font.GetStyle() & ~FontStyleFlags.Underline);
	}

	internal bool GetStrikeout()
	{
		return (font.GetStyle() & FontStyleFlags.Strikeout) != 0;
	}

	internal void SetStrikeout(bool value)
	{
		font.SetStyle(value ? font.GetStyle() | FontStyleFlags.Strikeout : font.GetStyle() & ~FontStyleFlags.Strikeout);
	}

	internal FontStyleFlags GetStyle()
	{
		return font.GetStyle();
	}

	internal string GetSystemFontName()
	{
		return systemFontName;
	}

	/// <summary>
	/// Width of the character in points at the current size.
	/// </summary>
	internal float GetCharWidth(char c)
	{
		return font.GetCharWidth(c) * font.GetSize() / 1000f;
	}

	internal float GetTextWidth(string text)
	{
		return font.GetTextWidth(text ?? string.Empty, null);
	}

	/// <summary>
	/// Width of the text and the height of one line, in points.
	/// </summary>
	internal AssetIndex GetTextSize(string text)
	{
		return font.GetTextSize(text ?? string.Empty, null);
	}

	/// <summary>
	/// A new handle on a copy of the font, so size and style changes of one do not reach the other.
	/// </summary>
	internal FontHandle Clone()
	{
		FontHandle copy = new FontHandle(font.Clone(), options);
		copy.standardFont = standardFont;
		copy.systemFontName = systemFontName;
		return copy;
	}
}
