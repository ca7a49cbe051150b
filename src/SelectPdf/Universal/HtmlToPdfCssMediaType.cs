/*
 * The CSS media type the web page is rendered for; Print, the default of the converter, is the
 * zero value. Cast to the internal CssMediaTypeCode, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The CSS media type.
	/// </summary>
	public enum HtmlToPdfCssMediaType
	{
		/// <summary>The print media type, as when printing (@media print).</summary>
		Print,
		/// <summary>The screen media type, as in a browser window.</summary>
		Screen
	}
}
