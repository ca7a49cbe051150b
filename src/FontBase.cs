/*
 * Base of the library's fonts: a standard font (TextLayoutEngine), a CJK font (LabelBlock) or a
 * TrueType font (EmbeddedFont). It keeps the size in points and the style bits, and measures text
 * from the per-character widths, ascent and descent that each kind of font supplies in thousandths
 * of the em. For the writer of the PDF /Font dictionary it gives the base font name, the widths of
 * a character range, the font descriptor values and, for embedded fonts, the font program bytes.
 * It stands for the PDF font object.
 */
internal abstract class FontBase : ColumnSpecBase
{
	private float size;

	private FontStyleFlags style;

	protected FontBase(float size) : this(size, FontStyleFlags.Regular)
	{
	}

	protected FontBase(float size, FontStyleFlags style)
	{
		this.size = size;
		this.style = style;
	}

	/// <summary>
	/// The style bits, underline and strikeout included.
	/// </summary>
	internal FontStyleFlags GetStyle()
	{
		return style;
	}

	internal void SetStyle(FontStyleFlags value)
	{
		style = value;
	}

	internal float GetSize()
	{
		return size;
	}

	internal void SetSize(float value)
	{
		size = value;
	}

	/// <summary>
	/// The base font name written as /BaseFont.
	/// </summary>
	internal abstract string GetName();

	/// <summary>
	/// Advance width of a character in thousandths of the em.
	/// </summary>
	internal abstract float GetCharWidth(char c);

	/// <summary>
	/// Ascent above the baseline in thousandths of the em.
	/// </summary>
	internal abstract int GetAscent();

	/// <summary>
	/// Descent below the baseline in thousandths of the em, a negative number.
	/// </summary>
	internal abstract int GetDescent();

	/// <summary>
	/// The bytes of the font program written as /FontFile2; null for fonts that are not embedded.
	/// </summary>
	internal virtual byte[] GetFontProgram()
	{
		return null;
	}

	/// <summary>
	/// Font descriptor values in thousandths of the em: /Flags, /FontBBox (four numbers),
	/// /ItalicAngle, /Ascent, /Descent, /CapHeight and /StemV; null for a standard font, which
	/// needs no descriptor.
	/// </summary>
	internal virtual int[] GetDescriptor()
	{
		return null;
	}

	/// <summary>
	/// The /Widths array for the characters first to last.
	/// </summary>
	internal int[] GetWidths(int first, int last)
	{
		int[] widths = new int[last - first + 1];
		for (int c = first; c <= last; c++)
			widths[c - first] = (int)System.Math.Round(GetCharWidth((char)c));
		return widths;
	}

	/// <summary>
	/// Width of the text in points at this font's size, with the layout's character and word
	/// spacing added when a layout is given.
	/// </summary>
	internal float GetTextWidth(string text, LayoutData layout)
	{
		float width = 0;
		foreach (char c in text)
		{
			width += GetCharWidth(c) * size / 1000f;
			if (layout != null)
				width += layout.CharacterSpacing + (c == ' ' ? layout.WordSpacing : 0);
		}
		return width;
	}

	/// <summary>
	/// Height of a line in points: ascent minus descent at this font's size.
	/// </summary>
	internal float GetLineHeight()
	{
		return (GetAscent() - GetDescent()) * size / 1000f;
	}

	/// <summary>
	/// Size of the text: its width, as GetTextWidth, and the height of one line, in points.
	/// </summary>
	internal AssetIndex GetTextSize(string text, LayoutData layout)
	{
		return new AssetIndex(GetTextWidth(text, layout), GetLineHeight());
	}

	/// <summary>
	/// A copy with its own size and style; the metrics it reads are shared.
	/// </summary>
	internal FontBase Clone()
	{
		return (FontBase)MemberwiseClone();
	}

	/// <summary>
	/// The size a default-appearance string sets the font at.
	/// </summary>
	internal float GetAppearanceData()
	{
		return GetSize();
	}
}
