/*
 * What a PageLoader loads: a page address, or HTML markup with its base address, and the export
 * options whose error handler classifies and builds the loader's errors.
 */
internal interface RequestOptions
{
	/// <summary>
	/// The export options (their error handler and error messages).
	/// </summary>
	PdfExportOptions GetContext();

	/// <summary>
	/// The address to load; empty or null when HTML markup is loaded instead.
	/// </summary>
	string GetAddress();

	/// <summary>
	/// The HTML markup to load when there is no address.
	/// </summary>
	string GetHtml();

	/// <summary>
	/// The base address of the HTML markup.
	/// </summary>
	string GetBaseAddress();
}
