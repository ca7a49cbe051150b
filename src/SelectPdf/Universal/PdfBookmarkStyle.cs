/*
 * Bookmark text style, the bits of an outline entry's F entry: Italic 1, Bold 2.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The bookmark text style; the values can be combined.
	/// </summary>
	[System.Flags]
	public enum PdfBookmarkStyle
	{
		/// <summary>Normal text.</summary>
		Normal = 0,
		/// <summary>Italic text.</summary>
		Italic = 1,
		/// <summary>Bold text.</summary>
		Bold = 2
	}
}
