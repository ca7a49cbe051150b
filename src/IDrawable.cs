/*
 * Something that draws itself at a position, either on a canvas within a given size or into the
 * content stream (PdfShape) of a page or template. PdfPageElement forwards both to its DrawGraphics
 * and DrawShape.
 */
internal interface IDrawable
{
	void __n0279438b403104191e38654a(IPdfCanvas g, float x, float y, int width, int height);

	void __n0279438b403104191e38654a(PdfShape g, float x, float y);
}
