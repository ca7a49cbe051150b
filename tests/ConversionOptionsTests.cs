/*
 * Conversion options that reach the converted document through HtmlToPdf and the stand-in engine:
 * image compression and resolution, the compression level of the page content, the link kinds
 * kept and where an internal link leads, the HTTP cache of the page and of an HTML section, local
 * file access, the web page height and the kind of proxy.
 */
using System.Text.Json;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

public class ConversionOptionsTests
{
	/// <summary>
	/// Each test gets a fresh converter pointed at the engine program that PublicConversionTests
	/// locates.
	/// </summary>
	static HtmlToPdf Converter()
	{
		HtmlToPdf converter = new HtmlToPdf();
		converter.Options.ChromiumEnginePath = PublicConversionTests.EnginePath;
		return converter;
	}

	[Fact]
	public void JpegCompressionAndMaxResolutionShrinkTheConvertedImage()
	{
		string png = DocumentSettingsTests.LargePng();
		HtmlToPdf converter = Converter();
		converter.Options.JpegCompressionEnabled = true;
		converter.Options.JpegCompressionLevel = 40;
		converter.Options.ImagesMaxResolution = 72;
		// The 1200 x 900 source is shown at 400 x 300 CSS pixels. With a 72 dpi cap it must be
		// resampled well below its own width and stored as JPEG, and the range allows for the
		// scale the conversion gives the page.
		byte[] pdf = converter.ConvertHtmlString("<img style='width:400px;height:300px' src='data:image/png;base64," + png + "'>").Save();
		JsonElement image = Qpdf.Json(pdf, "pages", null)[0].GetProperty("images")[0];
		Assert.Equal("/DCTDecode", image.GetProperty("filter")[0].GetString());
		Assert.InRange(image.GetProperty("width").GetInt32(), 150, 300);
	}

	[Fact]
	public void NoCompressionWritesThePageContentPlain()
	{
		HtmlToPdf converter = Converter();
		converter.Options.PdfCompressionLevel = PdfCompressionLevel.NoCompression;
		byte[] pdf = converter.ConvertHtmlString("<p>Plain content</p>").Save();
		string contents = Qpdf.Json(pdf, "pages", null)[0].GetProperty("contents")[0].GetString();
		// qpdf's JSON lists objects under the second element of "qpdf", keyed "obj:" plus the
		// reference that pages[].contents gives. A stream dictionary without /Filter holds plain
		// bytes.
		JsonElement stream = Qpdf.Json(pdf, "qpdf", null)[1].GetProperty("obj:" + contents).GetProperty("stream");
		Assert.False(stream.GetProperty("dict").TryGetProperty("/Filter", out _));
	}

	/// <summary>
	/// Each case turns one link kind off. Either only the internal link, with a /Dest, or only the
	/// external one, whose URI sits in an /A action, must remain as the page's single annotation.
	/// </summary>
	[Theory]
	[InlineData(false, true, "/Dest")]
	[InlineData(true, false, "/A")]
	public void DisabledLinkKindsAreDropped(bool external, bool internalLinks, string kept)
	{
		HtmlToPdf converter = Converter();
		converter.Options.ExternalLinksEnabled = external;
		converter.Options.InternalLinksEnabled = internalLinks;
		byte[] pdf = converter.ConvertHtmlString("<a href='https://example.org/x'>external</a> <a href='#b'>internal</a><h2 id='b'>Target</h2>").Save();
		JsonElement page = Qpdf.Object(pdf, null, Qpdf.Json(pdf, "pages", null)[0].GetProperty("object").GetString());
		JsonElement annots = page.GetProperty("/Annots");
		Assert.Equal(1, annots.GetArrayLength());
		Assert.True(Qpdf.Object(pdf, null, annots[0].GetString()).TryGetProperty(kept, out _));
	}

	[Fact]
	public void InternalLinkLeadsToThePageOfItsTarget()
	{
		// Eighty filler paragraphs push the target heading onto a second page, so the link on page
		// one must point across pages.
		string filler = string.Concat(Enumerable.Repeat("<p>filler</p>", 80));
		byte[] pdf = Converter().ConvertHtmlString("<a href='#b'>internal</a>" + filler + "<h2 id='b'>Target</h2>").Save();
		JsonElement pages = Qpdf.Json(pdf, "pages", null);
		JsonElement link = Qpdf.Object(pdf, null, Qpdf.Object(pdf, null, pages[0].GetProperty("object").GetString()).GetProperty("/Annots")[0].GetString());
		Assert.Equal(2, pages.GetArrayLength());
		// The first element of /Dest is the target page's reference, compared with the same string
		// qpdf gives for pages[1].
		Assert.Equal(pages[1].GetProperty("object").GetString(), link.GetProperty("/Dest")[0].GetString());
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void DeniedLocalFileAccessRefusesLocalResources(bool deny, bool shown)
	{
		string file = Path.Combine(Path.GetTempPath(), "local-" + Guid.NewGuid() + ".html");
		File.WriteAllText(file, "<p>local secret</p>");
		try
		{
			HtmlToPdf converter = Converter();
			converter.Options.DenyLocalFileAccess = deny;
			string text = PdfText.Extract(converter.ConvertHtmlString("<p>frame:</p><iframe src='" + new Uri(file).AbsoluteUri + "'></iframe>").Save());
			Assert.Equal(shown, text.Contains("local secret"));
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void ProxyTypeChoosesTheProtocolSpokenToTheProxy()
	{
		// The listener plays the proxy, and port 0 lets the system pick a free port. The task
		// takes one connection, stops listening and returns the first byte it receives, or -1 if
		// the connection closes empty.
		var proxy = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		proxy.Start();
		Task<int> firstByte = Task.Run(async () =>
		{
			using var client = await proxy.AcceptTcpClientAsync();
			proxy.Stop();
			return client.GetStream().ReadByte();
		});
		HtmlToPdf converter = Converter();
		converter.Options.ProxyOptions.HostName = "127.0.0.1";
		converter.Options.ProxyOptions.PortNumber = ((System.Net.IPEndPoint)proxy.LocalEndpoint).Port;
		converter.Options.ProxyOptions.Type = NetworkProxyType.Socks5;
		// the proxy takes one connection and answers nothing, so the page can't load
		Assert.ThrowsAny<Exception>(() => converter.ConvertUrl("http://proxied.invalid/"));
		// a proxy never asked stops waiting, so the test fails instead of hanging
		proxy.Stop();
		// A SOCKS5 client opens with its version byte, 5, so this shows the converter spoke SOCKS5
		// to the proxy.
		Assert.Equal(5, firstByte.Result);
	}

	[Fact]
	public void WebPageHeightConvertsOnlyTheTopOfThePage()
	{
		HtmlToPdf converter = Converter();
		// With the height capped at 300, only the top of tall.html is converted, so the result
		// must fit one page and keep Paragraph 1 but not Paragraph 300.
		converter.Options.WebPageHeight = 300;
		PdfDocument doc = converter.ConvertUrl(Site.Url + "tall.html");
		string text = PdfText.Extract(doc.Save());
		Assert.Equal(1, doc.Pages.Count);
		Assert.Contains("Paragraph 1", text);
		Assert.DoesNotContain("Paragraph 300", text);
	}

	[Fact]
	public void HttpCacheNoneAsksForResourcesUncached()
	{
		HtmlToPdf converter = Converter();
		converter.Options.HttpCache = HttpCacheMode.None;
		converter.Options.DisplayHeader = true;
		// The header section is converted separately, so it needs its own cache mode and engine
		// path; the query strings tell the two script requests apart.
		converter.Header.Add(new PdfHtmlSection("<script src='cache.js?header'></script>", Site.Url) { HttpCache = HttpCacheMode.None, ChromiumEnginePath = PublicConversionTests.EnginePath });
		string text = PdfText.Extract(converter.ConvertHtmlString("<script src='cache.js?page'></script>", Site.Url).Save());
		// The scripts' text must report no-cache for both requests, the page's and the header's.
		Assert.Contains("page cache no-cache", text);
		Assert.Contains("header cache no-cache", text);
	}
}
