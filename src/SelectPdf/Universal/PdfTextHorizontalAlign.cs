/*
 * Horizontal text alignment. Cast to the internal TextAlignment, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The horizontal text alignment.
	/// </summary>
	public enum PdfTextHorizontalAlign
	{
		/// <summary>Aligned at the left.</summary>
		Left,
		/// <summary>Centered.</summary>
		Center,
		/// <summary>Aligned at the right.</summary>
		Right,
		/// <summary>Justified on both sides.</summary>
		Justify
	}
}
