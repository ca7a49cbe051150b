/*
 * Where an element's rendering ended: the index of the last page it reached (qrt) and the
 * rectangle it took there (qru). PdfPageElement converts it to and from PdfRenderingResult.
 */

internal sealed class ElementRenderState
{
	internal int qrt;

	internal Rect qru;

	internal ElementRenderState(int pageIndex, Rect rectangle)
	{
		qrt = pageIndex;
		qru = rectangle;
	}
}
