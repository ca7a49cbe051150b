/*
 * A page while elements are rendered on it: the engine's page and the content stream (PdfShape)
 * the elements draw their operators into.
 */
internal sealed class PageCanvas
{
	internal readonly PageContent Content;

	internal readonly PdfShape Shape;

	internal PageCanvas(PageContent content, PdfShape shape)
	{
		Content = content;
		Shape = shape;
	}

	/// <summary>
	/// The zero-based index of the page in its document.
	/// </summary>
	internal int GetIndex()
	{
		return Content._pageIndex;
	}

	/// <summary>
	/// Draws an element onto the page: the element writes its operators into the page's content
	/// stream, from the page origin.
	/// </summary>
	internal void Draw(SelectPdf.Universal.PdfPageElement element)
	{
		((IDrawable)element).Draw(Shape, 0f, 0f);
	}
}
