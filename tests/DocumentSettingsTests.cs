/*
 * Tests of the document-level settings through the public document: the information dictionary
 * with language and title, the viewer preferences in the catalog (read back by qpdf), and the image
 * settings (JPEG compression and maximum resolution) applied to an image drawn on a page and to
 * the image of a loaded (converted) page.
 */
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using SkiaSharp;
using Xunit;

namespace Tests;

public class DocumentSettingsTests
{
	/// <summary>
	/// Reads the trailer from qpdf's JSON and resolves its /Info and /Root references, returning
	/// the catalog and passing the information dictionary out.
	/// </summary>
	private static JsonElement Catalog(byte[] pdf, out JsonElement info)
	{
		JsonElement trailer = Qpdf.Json(pdf, "qpdf", null)[1].GetProperty("trailer").GetProperty("value");
		info = Qpdf.Object(pdf, null, trailer.GetProperty("/Info").GetString());
		return Qpdf.Object(pdf, null, trailer.GetProperty("/Root").GetString());
	}

	[Fact]
	public void InformationLanguageAndTitleAreWritten()
	{
		PdfDocument document = new PdfDocument();
		document.AddPage();
		PdfDocumentInformation information = document.DocumentInformation;
		information.Author = "Ann";
		information.Subject = "Reports";
		information.Keywords = "a, b";
		information.Producer = "Tests";
		information.CreationDate = new DateTime(2024, 5, 6, 7, 8, 9);
		document.Title = "Yearly report";
		document.Language = "de-DE";
		JsonElement catalog = Catalog(document.Save(), out JsonElement info);
		// qpdf's JSON prefixes text strings with "u:", so each value is compared with that prefix
		// included.
		Assert.Equal("u:de-DE", catalog.GetProperty("/Lang").GetString());
		Assert.Equal("u:Yearly report", info.GetProperty("/Title").GetString());
		Assert.Equal("u:Ann", info.GetProperty("/Author").GetString());
		Assert.Equal("u:Reports", info.GetProperty("/Subject").GetString());
		Assert.Equal("u:a, b", info.GetProperty("/Keywords").GetString());
		Assert.Equal("u:Tests", info.GetProperty("/Producer").GetString());
		// Only the start is checked: D: followed by year, month, day, hour, minute and second,
		// 20240506070809, after which the writer may add a time-zone part.
		Assert.StartsWith("u:D:20240506070809", info.GetProperty("/CreationDate").GetString());
	}

	[Fact]
	public void ViewerPreferencesAreWrittenToTheCatalog()
	{
		PdfDocument document = new PdfDocument();
		document.AddPage();
		PdfViewerPreferences preferences = document.ViewerPreferences;
		preferences.HideToolbar = true;
		preferences.HideMenuBar = true;
		preferences.HideWindowUI = true;
		preferences.FitWindow = true;
		preferences.CenterWindow = true;
		preferences.DisplayDocTitle = true;
		preferences.PageMode = PdfViewerPageMode.UseThumbs;
		preferences.PageLayout = PdfViewerPageLayout.TwoColumnRight;
		preferences.NonFullScreenPageMode = PdfViewerFullScreenExitMode.UseOC;
		JsonElement catalog = Catalog(document.Save(), out _);
		Assert.Equal("/UseThumbs", catalog.GetProperty("/PageMode").GetString());
		Assert.Equal("/TwoColumnRight", catalog.GetProperty("/PageLayout").GetString());
		JsonElement viewer = catalog.GetProperty("/ViewerPreferences");
		// These are the PDF key names, including /HideMenubar with a lowercase b even though the
		// property is HideMenuBar.
		foreach (string key in new[] { "/HideToolbar", "/HideMenubar", "/HideWindowUI", "/FitWindow", "/CenterWindow", "/DisplayDocTitle" })
			Assert.True(viewer.GetProperty(key).GetBoolean(), key);
		Assert.Equal("/UseOC", viewer.GetProperty("/NonFullScreenPageMode").GetString());
	}

	/// <summary>
	/// With JPEG off and no limit, the 400 x 300 bitmap keeps its size and is Flate-encoded. With a
	/// 72 dpi limit, 150 points wide gives 150 pixels, and 150 x 300 / 400 = 112.5 is stored as 113
	/// rows, JPEG-encoded.
	/// </summary>
	[Theory]
	[InlineData(false, 0, 400, 300, "/FlateDecode")]
	[InlineData(true, 72, 150, 113, "/DCTDecode")]
	public void ImageSettingsApplyToPageImages(bool jpeg, int resolution, int width, int height, string filter)
	{
		PdfDocument document = new PdfDocument();
		PdfPage page = document.AddPage();
		document.JpegCompressionEnabled = jpeg;
		document.JpegCompressionLevel = 30;
		document.ImagesMaxResolution = resolution;
		using SKBitmap bitmap = new SKBitmap(400, 300);
		using (SKCanvas canvas = new SKCanvas(bitmap))
			canvas.Clear(SKColors.SteelBlue);
		MemoryStream png = new MemoryStream();
		bitmap.Encode(png, SKEncodedImageFormat.Png, 100);
		// Encoding leaves the stream at its end, so rewinding lets the section read the PNG from
		// its first byte.
		png.Position = 0;
		// An image section 150 points wide drawn on the page, as a header draws it.
		new PdfImageSection(10, 10, 150, 0, png).DrawSection((IPdfCanvas)page.content.GetPage(), 0, 1, 0, 0, false);
		JsonElement images = Qpdf.Json(document.Save(), "pages", null)[0].GetProperty("images")[0];
		Assert.Equal(width, images.GetProperty("width").GetInt32());
		Assert.Equal(height, images.GetProperty("height").GetInt32());
		Assert.Equal(filter, images.GetProperty("filter")[0].GetString());
	}

	/// <summary>
	/// A 1200 x 900 PNG, base64-encoded.
	/// </summary>
	internal static string LargePng()
	{
		using SKBitmap bitmap = new SKBitmap(1200, 900);
		// A single solid colour is enough, since only size, filter and resolution are checked.
		using (SKCanvas canvas = new SKCanvas(bitmap))
			canvas.Clear(SKColors.SteelBlue);
		return Convert.ToBase64String(bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
	}

	[Fact]
	public void ImageSettingsApplyToImagesOfLoadedPages()
	{
		string png = LargePng();
		HtmlToPdf converter = new HtmlToPdf();
		converter.Options.ChromiumEnginePath = Tests.PublicConversionTests.EnginePath;
		PdfDocument document = converter.ConvertHtmlString("<img style='width:300px;height:225px' src='data:image/png;base64," + png + "'>");
		// The settings are set on the document after conversion and must still reach the converted
		// page's image when it is saved.
		document.JpegCompressionEnabled = true;
		document.ImagesMaxResolution = 72;
		JsonElement image = Qpdf.Json(document.Save(), "pages", null)[0].GetProperty("images")[0];
		Assert.Equal("/DCTDecode", image.GetProperty("filter")[0].GetString());
		// The 1200-pixel source, shown 300 CSS pixels wide, must come out between 150 and 240
		// pixels wide.
		Assert.InRange(image.GetProperty("width").GetInt32(), 150, 240);
	}
}
