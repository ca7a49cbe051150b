// The library's start: builds a document with pages of different sizes, orientations, margins
// and a rotation, inserts and removes a page, saves it to a file and to bytes, then closes it.
using SelectPdf.Universal;

string output = args.Length > 0 ? args[0] : "example.pdf";

DocumentPages(output);
ConvertHtmlAndUrl(Path.GetDirectoryName(Path.GetFullPath(output)));
AppendSaved(File.ReadAllBytes(output));
SaveProtected(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(output)), "protected.pdf"));
ConvertWithHeaderAndFooter(Path.ChangeExtension(output, null) + "-sections.pdf");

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


// The folder of the rendering engine: the one HTML_ENGINE_PATH names, else the first stubs/bin
// holding the stand-in above the program's folder; null when there is none.
static string EnginePath()
{
	string engine = Environment.GetEnvironmentVariable("HTML_ENGINE_PATH");
	for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); engine == null && dir != null; dir = dir.Parent)
	{
		if (File.Exists(Path.Combine(dir.FullName, "stubs", "bin", "html-engine")))
		{
			engine = Path.Combine(dir.FullName, "stubs", "bin");
		}
	}
	return engine;
}

// HTML to PDF: serves a stylesheet and a long page on 127.0.0.1 (a free port), converts an HTML
// string that links the stylesheet relative to that base URL, then the served page by its URL,
// saves both PDFs beside the first one and prints their page counts and the page titles. The
// rendering engine is the stand-in built into stubs/bin (or the folder named by HTML_ENGINE_PATH).
static void ConvertHtmlAndUrl(string folder)
{
	string engine = EnginePath();

	System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
	probe.Start();
	string site = $"http://127.0.0.1:{((System.Net.IPEndPoint)probe.LocalEndpoint).Port}/";
	probe.Stop();
	using System.Net.HttpListener listener = new System.Net.HttpListener();
	listener.Prefixes.Add(site);
	listener.Start();
	Task.Run(async () =>
	{
		while (listener.IsListening)
		{
			System.Net.HttpListenerContext context = await listener.GetContextAsync();
			bool css = context.Request.Url.AbsolutePath == "/style.css";
			string body = css ? "h1 { color: #246; border-bottom: 2px solid #246 } p { font-family: serif }"
				: "<html><head><title>Served report</title></head><body><h1>Served report</h1>"
				+ string.Concat(Enumerable.Range(1, 300).Select(i => $"<p>Line {i} of the served report.</p>")) + "</body></html>";
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
			context.Response.ContentType = css ? "text/css" : "text/html; charset=utf-8";
			try
			{
				context.Response.OutputStream.Write(bytes);
				context.Response.Close();
			}
			catch (System.Net.HttpListenerException)
			{
				// The browser gave up on this request (it was closing).
			}
		}
	});

	HtmlToPdf converter = new HtmlToPdf();
	converter.Options.ChromiumEnginePath = engine;
	PdfDocument fromHtml = converter.ConvertHtmlString("<html><head><title>Two sections</title><link rel=\"stylesheet\" href=\"style.css\"></head>"
		+ "<body><h1>First section</h1><p>Styled by a stylesheet found through the base URL.</p><h1>Second section</h1><p>The end.</p></body></html>", site);
	string htmlFile = Path.Combine(folder, "example-html.pdf");
	File.WriteAllBytes(htmlFile, fromHtml.Save());
	Console.WriteLine($"{htmlFile}: {converter.ConversionResult.PdfPageCount} page(s), title \"{converter.ConversionResult.WebPageInformation.Title}\"");

	PdfDocument fromUrl = converter.ConvertUrl(site + "report.html");
	string urlFile = Path.Combine(folder, "example-url.pdf");
	File.WriteAllBytes(urlFile, fromUrl.Save());
	Console.WriteLine($"{urlFile}: {converter.ConversionResult.PdfPageCount} page(s), title \"{converter.ConversionResult.WebPageInformation.Title}\"");
	listener.Stop();
}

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
	converter.Options.ChromiumEnginePath = EnginePath();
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
