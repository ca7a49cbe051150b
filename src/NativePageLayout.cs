/*
 * Viewer page layout, the values of the PageLayout entry in order; the public PdfViewerPageLayout
 * is cast to it, so both keep the same numbers.
 */
internal enum NativePageLayout
{
	SinglePage,
	OneColumn,
	TwoColumnLeft,
	TwoColumnRight,
	TwoPageLeft,
	TwoPageRight
}
