/*
 * Font style bits. PdfFont casts it to and from the internal FontStyleFlags, so the values are the
 * same bits: Regular 0, Bold 1, Italic 2, Underline 4, Strikeout 8.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The font style; the values can be combined.
	/// </summary>
	[System.Flags]
	public enum PdfFontStyle
	{
		/// <summary>Normal text.</summary>
		Regular = 0x0,
		/// <summary>Bold text.</summary>
		Bold = 0x1,
		/// <summary>Italic text.</summary>
		Italic = 0x2,
		/// <summary>Underlined text.</summary>
		Underline = 0x4,
		/// <summary>Struck-out text.</summary>
		Strikeout = 0x8
	}
}
