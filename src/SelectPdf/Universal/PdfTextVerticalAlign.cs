/*
 * Vertical text alignment. Cast to the internal VerticalAlignment, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The vertical text alignment.
	/// </summary>
	public enum PdfTextVerticalAlign
	{
		/// <summary>Aligned at the top.</summary>
		Top,
		/// <summary>Centered.</summary>
		Middle,
		/// <summary>Aligned at the bottom.</summary>
		Bottom
	}
}
