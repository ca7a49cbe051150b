/*
 * Page orientation as the converter options hand it on; the public PdfPageOrientation is cast to it,
 * so both keep the same numbers.
 */
internal enum PdfOrientationCode
{
	Portrait,
	Landscape
}
