/*
 * Stream compression level. PdfDocument casts it to and from the internal PdfCompressionCode,
 * so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The PDF compression level.
	/// </summary>
	public enum PdfCompressionLevel
	{
		/// <summary>Streams are not compressed.</summary>
		NoCompression,
		/// <summary>Normal compression.</summary>
		Normal,
		/// <summary>Best compression.</summary>
		Best
	}
}
