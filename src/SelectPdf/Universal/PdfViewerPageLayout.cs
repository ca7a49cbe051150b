/*
 * How the viewer lays out the pages (the PageLayout entry). Cast to the internal
 * NativePageLayout, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The viewer page layout.
	/// </summary>
	public enum PdfViewerPageLayout
	{
		/// <summary>One page at a time.</summary>
		SinglePage,
		/// <summary>The pages in one column.</summary>
		OneColumn,
		/// <summary>The pages in two columns, odd pages on the left.</summary>
		TwoColumnLeft,
		/// <summary>The pages in two columns, odd pages on the right.</summary>
		TwoColumnRight,
		/// <summary>Two pages at a time, odd pages on the left.</summary>
		TwoPageLeft,
		/// <summary>Two pages at a time, odd pages on the right.</summary>
		TwoPageRight
	}
}
