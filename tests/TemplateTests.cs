/*
 * Tests of the template jobs through the public API: templates added to a document, the header and
 * footer slots (each template listed once, header first, footer last, docked top and bottom) and
 * the error for a template index that is not there.
 */
using SelectPdf.Universal;
using SelectPdf.Universal.Drawing;
using Xunit;

public class TemplateTests
{
	[Fact]
	public void HeaderAndFooterTakeTheirSlotsOnce()
	{
		PdfDocument doc = new PdfDocument();
		PdfTemplate added = doc.AddTemplate(500, 50);
		PdfTemplate header = doc.AddTemplate(new RectangleF(10, 20, 500, 40));
		doc.Header = header;
		doc.Footer = doc.AddTemplate(500, 30);
		Assert.Equal(3, doc.Templates.Count);
		Assert.Same(header, doc.Templates[0]);
		Assert.Same(added, doc.Templates[1]);
		Assert.Same(doc.Footer, doc.Templates[2]);
		Assert.Equal(PdfTemplateDocking.Top, header.Docking);
		Assert.Equal(PdfTemplateDocking.Bottom, doc.Footer.Docking);
		Assert.Equal(new RectangleF(10, 20, 500, 40), header.Bounds);
		Assert.Throws<PdfDocumentException>(() => doc.Templates[3]);
	}
}
