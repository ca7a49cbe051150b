/*
 * The standard a generated document conforms to (PDF/A and PDF/X levels), or None.
 */

/// <summary>
/// The standard a generated document conforms to.
/// </summary>
internal enum DocumentSource
{
	None = 0,
	Pdf_A1A,
	Pdf_A1B,
	Pdf_A2A,
	Pdf_A2B,
	Pdf_A2U,
	Pdf_A3A,
	Pdf_A3B,
	Pdf_A3U,
	Pdf_A4,
	Pdf_A4E,
	Pdf_A4F,
	Pdf_X1A2001,
}
