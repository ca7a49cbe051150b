/*
 * Tests of the document jobs through the public API: creating a document, adding, inserting and
 * removing pages with size, orientation, margins and rotation (a page of another document moves),
 * saving to a stream and to bytes with or without compression, closing and disposing, and the
 * errors for a page index that is not there. They read the saved PDF bytes.
 */
using System.Text;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using SelectPdf.Universal.Drawing;
using Xunit;

public class PublicDocumentTests
{
	/// <summary>
	/// Latin-1 keeps one char per byte, so the searches below see the exact bytes of the file.
	/// </summary>
	private static string Text(byte[] pdf)
	{
		return Encoding.Latin1.GetString(pdf);
	}

	[Fact]
	public void NewDocumentSavesAnEmptyPageTree()
	{
		string pdf = Text(new PdfDocument().Save());
		Assert.StartsWith("%PDF-1.", pdf);
		Assert.Contains("/Type /Pages /Kids [] /Count 0", pdf);
		Assert.EndsWith("%%EOF\n", pdf);
	}

	[Theory]
	[InlineData(PdfStandard.Full, "%PDF-1.5", false)]
	[InlineData(PdfStandard.PdfA, "%PDF-1.4", true)]
	[InlineData(PdfStandard.PdfX, "%PDF-1.3", true)]
	public void StandardSetsVersionAndXrefForm(PdfStandard standard, string header, bool table)
	{
		// 1.5 is the first PDF version with cross-reference streams. Full is expected to use one,
		// with no "trailer" keyword, while the 1.4 and 1.3 forms must write a classic table.
		string pdf = Text(new PdfDocument(standard).Save());
		Assert.StartsWith(header, pdf);
		Assert.Equal(table, pdf.Contains("\ntrailer\n"));
	}

	[Fact]
	public void PagesKeepSizeOrientationAndRotation()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		// 300 by 500 in landscape becomes 500 by 300. With margins of 10 on every side, the client
		// area is 480 by 280, starting at 10, 10.
		PdfPage page = doc.AddPage(new PdfCustomPageSize(300, 500), new PdfMargins(10), PdfPageOrientation.Landscape);
		page.Rotation = PdfPageRotation.Rotate90;
		Assert.Equal(new RectangleF(10, 10, 480, 280), page.ClientRectangle);
		string pdf = Text(doc.Save());
		Assert.Contains("/MediaBox [0 0 595.28 841.89] /Rotate 0", pdf);
		// Rotation is written as /Rotate, and the media box keeps its landscape size.
		Assert.Contains("/MediaBox [0 0 500 300] /Rotate 90", pdf);
		Assert.Contains("/Count 2", pdf);
		// The trailing space keeps "/Type /Pages" from matching.
		Assert.Equal(2, Regex.Matches(pdf, "/Type /Page ").Count);
	}

	[Fact]
	public void InsertAndRemoveChangeThePageOrder()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		doc.AddPage(new PdfCustomPageSize(200, 200), PdfMargins.Empty);
		doc.InsertPage(0, new PdfCustomPageSize(100, 150), PdfMargins.Empty, PdfPageOrientation.Portrait);
		// The order after the insert is 100x150, A4, 200x200, so removing index 1 drops the
		// default A4 page; that is why 841.89 must be gone and the last page has index 1.
		doc.RemovePageAt(1);
		Assert.Equal(2, doc.Pages.Count);
		Assert.Equal(1, doc.Pages[1].PageIndex);
		string pdf = Text(doc.Save());
		Assert.True(pdf.IndexOf("[0 0 100 150]") < pdf.IndexOf("[0 0 200 200]"));
		Assert.DoesNotContain("841.89", pdf);
	}

	[Fact]
	public void AddingAnExistingPageMovesIt()
	{
		PdfDocument source = new PdfDocument();
		PdfPage page = source.AddPage(PdfCustomPageSize.Letter, PdfMargins.Empty);
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		doc.AddPage(page);
		// The page moves again rather than being copied: it stays once in doc, now at index 0, and
		// the source is left empty.
		doc.InsertPage(0, page);
		Assert.Equal(0, source.Pages.Count);
		Assert.Equal(2, doc.Pages.Count);
		Assert.Same(doc, page.Document);
		Assert.Equal(0, page.PageIndex);
		Assert.Equal(1, Regex.Matches(Text(doc.Save()), "/MediaBox \\[0 0 612 792\\]").Count);
	}

	[Fact]
	public void SaveToStreamWritesTheSameDocumentAsSave()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		MemoryStream stream = new MemoryStream();
		doc.Save(stream);
		// The two results match only if writing to a stream gives the same bytes as Save(), and if
		// a second save repeats the first.
		Assert.Equal(doc.Save(), stream.ToArray());
	}

	[Fact]
	public void CompressionLevelDecidesFlateStreams()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		// New documents compress their streams by default; the level is read at save time.
		Assert.Contains("/Filter /FlateDecode", Text(doc.Save()));
		doc.CompressionLevel = PdfCompressionLevel.NoCompression;
		Assert.DoesNotContain("/FlateDecode", Text(doc.Save()));
	}

	[Fact]
	public void ClosedDocumentRejectsPages()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		doc.Close();
		Assert.Throws<PdfDocumentException>(() => doc.AddPage());
	}

	[Fact]
	public void DisposedDocumentCannotBeSaved()
	{
		PdfDocument doc = new PdfDocument();
		using (doc)
		{
			doc.AddPage();
		}
		Assert.Throws<PdfDocumentException>(() => doc.Save());
	}

	[Fact]
	public void MissingPageIndexThrows()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		// With one page, 1 is past the end for removal and 2 is past the end for insertion. The
		// failed calls leave the page count unchanged.
		Assert.Throws<ArgumentOutOfRangeException>(() => doc.RemovePageAt(1));
		Assert.Throws<ArgumentOutOfRangeException>(() => doc.InsertPage(2, PdfCustomPageSize.A5, PdfMargins.Empty, PdfPageOrientation.Portrait));
		Assert.Equal(1, doc.Pages.Count);
	}
}
