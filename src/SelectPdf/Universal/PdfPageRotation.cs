/*
 * Page rotation. The values are the clockwise rotation in degrees that the page content stores.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The rotation of a PDF page.
	/// </summary>
	public enum PdfPageRotation
	{
		/// <summary>Not rotated.</summary>
		Rotate0 = 0,
		/// <summary>Rotated by 90 degrees clockwise.</summary>
		Rotate90 = 90,
		/// <summary>Rotated by 180 degrees.</summary>
		Rotate180 = 180,
		/// <summary>Rotated by 270 degrees clockwise.</summary>
		Rotate270 = 270
	}
}
