// The library's start: builds a document with pages of different sizes, orientations, margins
// and a rotation, inserts and removes a page, saves it to a file and to bytes, then closes it.
using SelectPdf.Universal;

string output = args.Length > 0 ? args[0] : "example.pdf";

DocumentPages(output);

// Pages: A4 portrait, a custom 300 x 400 size turned to landscape, A4 rotated by 90 degrees and a
// Letter page; an A5 landscape page is inserted at index 1 and the Letter page removed again.
static void DocumentPages(string output)
{
	PdfDocument doc = new PdfDocument();
	doc.AddPage(PdfCustomPageSize.A4, new PdfMargins(20), PdfPageOrientation.Portrait);
	doc.AddPage(new PdfCustomPageSize(300, 400), new PdfMargins(10, 10, 20, 20), PdfPageOrientation.Landscape);
	PdfPage rotated = doc.AddPage(PdfCustomPageSize.A4, new PdfMargins(0), PdfPageOrientation.Portrait);
	rotated.Rotation = PdfPageRotation.Rotate90;
	doc.AddPage(PdfCustomPageSize.Letter, PdfMargins.Empty);
	doc.InsertPage(1, PdfCustomPageSize.A5, new PdfMargins(5), PdfPageOrientation.Landscape);
	doc.RemovePageAt(4);

	using (FileStream file = File.Create(output))
	{
		doc.Save(file);
	}
	byte[] bytes = doc.Save();
	Console.WriteLine($"{output}: {doc.Pages.Count} pages, {bytes.Length} bytes");
	foreach (PdfPage page in doc.Pages)
	{
		Console.WriteLine($"  page {page.PageIndex}: {page.PageSize.Width} x {page.PageSize.Height} {page.Orientation}, rotation {(int)page.Rotation}, margins {page.Margins.Left} {page.Margins.Right} {page.Margins.Top} {page.Margins.Bottom}");
	}
	doc.Close();
}
