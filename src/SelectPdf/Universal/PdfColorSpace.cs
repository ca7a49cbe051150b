/*
 * Color space of the generated PDF. Cast to the internal PdfColorSpaceCode, so both keep the same
 * numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The PDF color space.
	/// </summary>
	public enum PdfColorSpace
	{
		/// <summary>Red, green, blue.</summary>
		RGB,
		/// <summary>Cyan, magenta, yellow, key.</summary>
		CMYK,
		/// <summary>Shades of gray.</summary>
		GrayScale
	}
}
