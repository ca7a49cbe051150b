/*
 * What a conversion reports for HtmlToPdfResult: page counts (xkm kept, xkn cut off by a limit),
 * web page size in pixels (xko), PDF page size in points (xkp), the page scale factor (xkq), the
 * last page index and rectangle (xkr, xks), the per-page rectangles (xkt), the web page title,
 * keywords and description when known (xku..xkx) and the console log (xky).
 */
internal sealed class ConversionData
{
	public int xkm;
	public int xkn;
	public AssetIndex xko;
	public AssetIndex xkp;
	public float xkq;
	public int xkr;
	public Rect xks;
	public Rect[] xkt;
	public bool xku;
	public string xkv;
	public string xkw;
	public string xkx;
	public string xky;
}
