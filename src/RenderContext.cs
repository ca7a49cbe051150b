/*
 * The context an element is rendered in when it is placed on a page (PdfPageElement.RenderWithin,
 * PageRenderer): the page being drawn and the export options in force.
 */
internal sealed class RenderContext
{
	private readonly PageCanvas page;

	private readonly PdfExportOptions options;

	internal RenderContext(PageCanvas page, PdfExportOptions options)
	{
		this.page = page;
		this.options = options;
	}

	/// <summary>
	/// The page being drawn; null when the context has none.
	/// </summary>
	internal PageCanvas GetPage()
	{
		return page;
	}

	internal PdfExportOptions GetExportOptions()
	{
		return options;
	}
}
