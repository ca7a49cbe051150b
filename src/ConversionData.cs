/*
 * What a conversion reports for HtmlToPdfResult: page counts (PageCount kept, PagesOverLimit cut off by a limit),
 * web page size in pixels (WebPageSize), PDF page size in points (PdfPageSize), the page scale factor (PageScaleFactor), the
 * last page index and rectangle (LastPageIndex, LastPageRectangle), the per-page rectangles (PageRectangles), the web page title,
 * keywords and description when known (HasWebPageInformation..Description) and the console log (ConsoleLog).
 */
internal sealed class ConversionData
{
	public int PageCount;
	public int PagesOverLimit;
	public AssetIndex WebPageSize;
	public AssetIndex PdfPageSize;
	public float PageScaleFactor;
	public int LastPageIndex;
	public Rect LastPageRectangle;
	public Rect[] PageRectangles;
	public bool HasWebPageInformation;
	public string Title;
	public string Keywords;
	public string Description;
	public string ConsoleLog;
}
