/*
 * CSS media type as the converter settings hand it on; the public HtmlToPdfCssMediaType is cast
 * to it, so both keep the same numbers.
 */
internal enum CssMediaTypeCode
{
	Print,
	Screen
}
