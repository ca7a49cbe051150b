/*
 * The settings of an HTML to PDF conversion that the converter reads from its options: page
 * ranges, bookmarks, selectors, timing, images, the argument lists of the header and footer
 * renderings and the footer text.
 */
using System.Collections.Generic;

internal interface IPdfConversionSettings
{
	/// <summary>
	/// The pages to keep, as "1,3,5-10"; null or empty keeps all.
	/// </summary>
	string GetPageRanges();

	/// <summary>
	/// The CSS selectors of the elements that become bookmarks.
	/// </summary>
	string[] GetBookmarkSelectors();

	/// <summary>
	/// Whether the bookmarks nest by the elements' HTML level.
	/// </summary>
	bool GetHierarchicalBookmarks();

	int GetDelayBeforeConversion();

	string[] GetSelectorList();

	bool GetPdfPassThrough();

	int GetImagesMaxResolution();

	List<object> GetFooterArguments();

	List<object> GetHeaderArguments();

	bool GetRenderOnTimeoutOverride();

	string GetLocalFileBaseDirectory();

	string GetWatermarkText();

	string GetFooterText();

	FontHandle GetFooterFont();

	bool GetSwitchSidesOnAlternatePages();
}
