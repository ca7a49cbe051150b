/*
 * Output color space as the converter options hand it on; the public PdfColorSpace is cast to it,
 * so both keep the same numbers.
 */
internal enum PdfColorSpaceCode
{
	RGB,
	CMYK,
	GrayScale
}
