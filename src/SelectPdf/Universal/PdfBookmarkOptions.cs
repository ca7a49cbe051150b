/*
 * Holds the settings for building bookmarks from HTML elements: the CSS selectors that pick the
 * elements, and whether the result is nested by HTML level or kept flat. Both are plain values
 * with no checks; the selectors start null and the hierarchy flag starts false.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// Specify options for automatic HTML bookmarks generation in PDF documents
	/// </summary>
	public class PdfBookmarkOptions
	{
		/// <summary>
		/// Stored by reference, so changing the array's elements after assignment also changes
		/// these options.
		/// </summary>
		private string[] cssSelectors;

		/// <summary>
		/// When false, every matched element becomes a bookmark on one single level.
		/// </summary>
		private bool hierarchicalBookmarks;

		/// <summary>
		/// CSS selecotor(s) to identify html element(s) to be included in bookmarks tree
		/// </summary>
		/// <remarks>
		/// The order of multiple selectors has no relevance
		/// </remarks>
		public string[] CssSelectors
		{
			get
			{
				return cssSelectors;
			}
			set
			{
				cssSelectors = value;
			}
		}

		/// <summary>
		/// Flag indicating if bookmarks tree should be hierachical
		/// </summary>
		/// <remarks>
		/// If HierarchicalBookmarks flag is true, bookmarks tree will include levels based on HTML tree level (e.g. h1 bookmarks will be level 1, parent bookmarks, 
		/// h2 bookmarks will be level 2, childs bookmarks, etc).
		/// If HierarchicalBookmarks flag is false, bookmarks tree will include only a single level of bookmarks as specified by CSS Selectors property
		/// </remarks>
		public bool HierarchicalBookmarks
		{
			get
			{
				return hierarchicalBookmarks;
			}
			set
			{
				hierarchicalBookmarks = value;
			}
		}
	}
}
