/*
 * The colour space in which the document model writes its colours: RGB, CMYK or gray
 * (the same three as the public PdfColorSpace option).
 */

/// <summary>
/// Colour space of the colours written into page content.
/// </summary>
internal enum ColorSpace
{
	RGB,
	CMYK,
	GrayScale
}
