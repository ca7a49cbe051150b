/*
 * Where an element's rendering ended: the index of the last page it reached (lastPageIndex) and the
 * rectangle it took there (lastPageBounds). PdfPageElement converts it to and from PdfRenderingResult.
 */

internal sealed class ElementRenderState
{
	internal int lastPageIndex;

	internal Rect lastPageBounds;

	internal ElementRenderState(int pageIndex, Rect rectangle)
	{
		lastPageIndex = pageIndex;
		lastPageBounds = rectangle;
	}
}
