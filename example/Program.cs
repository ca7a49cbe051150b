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

SaveProtected(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(output)), "protected.pdf"));

// Saves a document protected by a user and an owner password (printing not allowed), with its
// information, viewer preferences, two levels of bookmarks and an attached text file.
static void SaveProtected(string path)
{
	PdfDocument doc = new PdfDocument();
	PdfPage intro = doc.AddPage();
	PdfPage details = doc.AddPage();
	doc.DocumentInformation.Title = "Protected example";
	doc.DocumentInformation.Author = "Example";
	doc.DocumentInformation.Subject = "Security, information and bookmarks";
	doc.DocumentInformation.Keywords = "example, protected";
	doc.DocumentInformation.CreationDate = DateTime.Now;
	doc.Language = "en-US";
	doc.ViewerPreferences.PageMode = PdfViewerPageMode.UseOutlines;
	doc.ViewerPreferences.PageLayout = PdfViewerPageLayout.OneColumn;
	doc.ViewerPreferences.DisplayDocTitle = true;
	doc.ViewerPreferences.HideToolbar = true;
	PdfBookmark chapter = doc.AddBookmark("Introduction", new PdfDestination(intro));
	doc.AddBookmark("Details", new PdfDestination(details, 0, 100, PdfDestinationFitMode.EntirePageWidth), chapter);
	doc.AddAssociatedFile(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("Notes that travel with the document.")), "notes.txt", PdfAttachmentRelationship.Supplement, "text/plain", "Notes");
	doc.Security.UserPassword = "user";
	doc.Security.OwnerPassword = "owner";
	doc.Security.CanPrint = false;
	using (FileStream file = File.Create(path))
	{
		doc.Save(file);
	}
	Console.WriteLine($"{path}: {doc.Pages.Count} pages, user password 'user', owner password 'owner'");
	doc.Close();
}
