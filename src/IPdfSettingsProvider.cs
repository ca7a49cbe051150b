/*
 * Rendering settings of a conversion that the converter options and the HTML sections both
 * provide, as the internal codes of the public enums.
 */
internal interface IPdfSettingsProvider
{
	CssMediaTypeCode GetCssMediaType();

	ContentTrimmingCode GetContentTrimmingMode();
}
