/*
 * What the renderer of an HTML section reads from it: the placement rectangle, the source (an
 * address, or markup with its base address), the page ranges and link flags, and the one value
 * it writes back, the console log of the page.
 */
internal interface IPdfPositionedElement
{
	/// <summary>
	/// The left position.
	/// </summary>
	float GetX();

	/// <summary>
	/// The top position.
	/// </summary>
	float GetY();

	/// <summary>
	/// The width.
	/// </summary>
	float GetWidth();

	/// <summary>
	/// The height.
	/// </summary>
	float GetHeight();

	/// <summary>
	/// The address to load, or null for markup.
	/// </summary>
	string GetUrl();

	/// <summary>
	/// The markup to render, or null for an address.
	/// </summary>
	string GetHtml();

	/// <summary>
	/// The base address for relative links in the markup.
	/// </summary>
	string GetBaseUrl();

	/// <summary>
	/// The page ranges to keep.
	/// </summary>
	string GetPageRanges();

	/// <summary>
	/// Whether links to other documents are kept.
	/// </summary>
	bool GetExternalLinksEnabled();

	/// <summary>
	/// Whether links within the document are kept.
	/// </summary>
	bool GetInternalLinksEnabled();

	/// <summary>
	/// Hands back the console log the page wrote while it was rendered.
	/// </summary>
	void SetConsoleLog(string log);
}
