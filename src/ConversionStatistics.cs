/*
 * Statistics the engine reports for one conversion (read by ApiClient.ReadStatistics): content
 * width and height in pixels, engine page width and height, page title, keywords, description,
 * scale and the conversion log. Setters are overloaded by value type.
 */
internal sealed class ConversionStatistics
{
	private int contentWidth;
	private int contentHeight;
	private int pageWidth;
	private int pageHeight;
	private string title = string.Empty;
	private string keywords = string.Empty;
	private string description = string.Empty;
	private double scale;
	private string log = string.Empty;

	internal void SetContentWidth(int value) { this.contentWidth = value; }
	internal void SetContentHeight(int value) { this.contentHeight = value; }
	internal void SetPageWidth(int value) { this.pageWidth = value; }
	internal void SetPageHeight(int value) { this.pageHeight = value; }
	internal void SetTitle(string value) { this.title = value; }
	internal void SetKeywords(string value) { this.keywords = value; }
	internal void SetDescription(string value) { this.description = value; }
	internal void SetScale(double value) { this.scale = value; }
	internal void SetLog(string value) { this.log = value; }

	/// <summary>Content height in pixels.</summary>
	internal int ContentHeight() { return this.contentHeight; }

	internal int ContentWidth() { return this.contentWidth; }
	internal string Title() { return this.title; }
	internal string Keywords() { return this.keywords; }
	internal string Description() { return this.description; }
	internal string Log() { return this.log; }
}
