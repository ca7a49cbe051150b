// The library's start: builds a document with pages of different sizes, orientations, margins
// and a rotation, inserts and removes a page, saves it to a file and to bytes, then closes it.
using SelectPdf.Universal;

string output = args.Length > 0 ? args[0] : "example.pdf";

PdfDocument doc = new PdfDocument();
PdfPage first = doc.AddPage(PdfCustomPageSize.A4, new PdfMargins(20), PdfPageOrientation.Portrait);
doc.AddPage(new PdfCustomPageSize(400, 300), new PdfMargins(10, 10, 20, 20), PdfPageOrientation.Landscape);
PdfPage rotated = doc.AddPage(PdfCustomPageSize.A4, new PdfMargins(0), PdfPageOrientation.Portrait);
rotated.Rotation = PdfPageRotation.Rotate90;
doc.InsertPage(1, PdfCustomPageSize.A4, new PdfMargins(5), PdfPageOrientation.Landscape);
doc.RemovePageAt(2);

using (FileStream file = File.Create(output))
{
	doc.Save(file);
}
byte[] bytes = doc.Save();
Console.WriteLine($"{output}: {doc.Pages.Count} pages, {bytes.Length} bytes; first page {first.PageSize.Width}x{first.PageSize.Height}");
doc.Close();

AppendSaved(bytes);

// Appends the saved document to a new one, after a page of its own, and prints the page count of
// the result read back from its bytes.
static void AppendSaved(byte[] saved)
{
	PdfDocument doc = new PdfDocument();
	doc.AddPage();
	doc.Append(new MemoryStream(saved));
	byte[] result = doc.Save();
	Console.WriteLine($"appended: {doc.Pages.Count} pages, GetPagesCount of the result: {PdfDocument.GetPagesCount(new MemoryStream(result))}");
	doc.Close();
}
