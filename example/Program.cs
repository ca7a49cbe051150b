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

ConvertWithHeaderAndFooter(Path.ChangeExtension(output, null) + "-sections.pdf");

// Converts three pages of HTML with a header (a text section in a standard font and an image
// section) and a footer numbering the pages in a TrueType font, through the stand-in engine.
static void ConvertWithHeaderAndFooter(string output)
{
	MemoryStream logo = new MemoryStream();
	using (SkiaSharp.SKBitmap bitmap = new SkiaSharp.SKBitmap(80, 30))
	{
		bitmap.Erase(new SkiaSharp.SKColor(30, 90, 200));
		bitmap.Encode(logo, SkiaSharp.SKEncodedImageFormat.Png, 100);
	}
	logo.Position = 0;
	HtmlToPdf converter = new HtmlToPdf();
	converter.Options.ChromiumEnginePath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));
	converter.Options.DisplayHeader = true;
	converter.Options.DisplayFooter = true;
	converter.Header.Add(new PdfTextSection(20, 15, 300, 20, "Quarterly report", PdfFont.CreateStandardFont(PdfStandardFont.HelveticaBold, 14), new PdfColor(0, 0, 0)));
	converter.Header.Add(new PdfImageSection(495, 8, 80, 30, logo));
	PdfTextSection pages = new PdfTextSection(0, 10, 595, 20, "Page {page_number} of {total_pages}",
		PdfFont.CreateFromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", 10), new PdfColor(0.5f));
	pages.HorizontalAlign = PdfTextHorizontalAlign.Center;
	converter.Footer.Add(pages);
	PdfDocument converted = converter.ConvertHtmlString("<h1>One</h1><p style='page-break-after:always'>First page</p>"
		+ "<h1>Two</h1><p style='page-break-after:always'>Second page</p><h1>Three</h1><p>Third page</p>");
	File.WriteAllBytes(output, converted.Save());
	Console.WriteLine($"{output}: {converted.Pages.Count} pages with a header and a footer");
	converted.Close();
}
