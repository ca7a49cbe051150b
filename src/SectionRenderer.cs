/*
 * Renderer of one HTML section of a header or footer (PdfHtmlSection.GetOrCreateRenderer). It
 * hands no render items ahead of drawing (wdo()); drawing (wdo(canvas, ...)) is where the
 * section's HTML would be converted by the engine and placed: that needs the engine's page
 * content with its resources, which the library cannot import yet.
 */
using System.Collections.Generic;
using SelectPdf.Universal;

internal sealed class SectionRenderer
{
	private readonly PdfHtmlSection section;

	private readonly List<IRenderItem> items = new List<IRenderItem>();

	internal SectionRenderer(PdfHtmlSection section)
	{
		this.section = section;
	}

	internal IList<IRenderItem> wdo()
	{
		return this.items;
	}

	internal void wdo(IPdfCanvas canvas, float x, float y, int first, int second, bool flag)
	{
		throw new System.NotSupportedException("HTML sections in headers and footers cannot be drawn yet: the engine's page content cannot be imported with its resources.");
	}
}
