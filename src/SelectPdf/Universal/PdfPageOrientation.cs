/*
 * Page orientation. The numbers match the internal PdfOrientationCode and OrientationValue.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The PDF page orientation.
	/// </summary>
	public enum PdfPageOrientation
	{
		/// <summary>Taller than wide.</summary>
		Portrait,
		/// <summary>Wider than tall.</summary>
		Landscape
	}
}
