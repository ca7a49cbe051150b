/*
 * Something that draws itself at a position, either on a canvas within a given size or into the
 * content stream (PdfShape) of a page or template. PdfPageElement forwards both to its DrawGraphics
 * and DrawShape.
 */
internal interface IDrawable
{
	void Draw(IPdfCanvas g, float x, float y, int width, int height);

	void Draw(PdfShape g, float x, float y);
}
