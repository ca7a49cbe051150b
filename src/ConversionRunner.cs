/*
 * Runs one HtmlToPdf conversion: builds an ApiClient from the converter's options (engine path,
 * temporary folder, page size and orientation, margins, viewport, media type, scripts,
 * background, delays, cookies, headers, CSS, script and the wait after it, page ranges, HTTP
 * cache, file access, proxy; the authentication options as the user information of the page's
 * URL), has the engine render the URL or HTML string, loads the engine's pages into a new
 * document of the chosen standard, gives it the compression and image settings, drops the links
 * the options turn off, applies document information, security and viewer preferences to it, and
 * keeps the figures for HtmlToPdfResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SelectPdf.Universal;

internal sealed class ConversionRunner
{
	private readonly IHtmlConverter converter;

	private readonly ConversionData data = new ConversionData();

	internal ConversionRunner(IHtmlConverter converter)
	{
		this.converter = converter;
	}

	internal DocumentEngine Convert(string url, string html, string baseUrl, bool isUrl)
	{
		ApiClient client = this.CreateClient();
		ConversionStatistics stats;
		string log;
		byte[] pdf = isUrl ? client.ConvertUrl(this.WithLogin(url), out stats, out log) : client.ConvertHtml(html, this.WithLogin(baseUrl), out stats, out log);
		return this.CreateDocument(client, pdf, stats, log);
	}

	internal async Task<DocumentEngine> ConvertAsync(string url, string html, string baseUrl, bool isUrl, CancellationToken cancellationToken)
	{
		ApiClient client = this.CreateClient();
		ResponseInfo response = isUrl
			? await client.ConvertUrlAsync(this.WithLogin(url), cancellationToken).ConfigureAwait(false)
			: await client.ConvertHtmlAsync(html, this.WithLogin(baseUrl), cancellationToken).ConfigureAwait(false);
		return this.CreateDocument(client, response.GetData(), response.GetStatistics(), response.GetText());
	}

	internal ConversionData GetConversionData()
	{
		return this.data;
	}

	private HtmlToPdfOptions Options()
	{
		return (HtmlToPdfOptions)this.converter.GetOptions();
	}

	/// <summary>
	/// The page size in points with the orientation applied (landscape swaps width and height).
	/// </summary>
	private AssetIndex PageSize()
	{
		HtmlToPdfOptions options = this.Options();
		AssetIndex size = ((IPdfDocumentOptions)options).GetPageDimensions();
		if (options.PdfPageOrientation == PdfPageOrientation.Landscape)
		{
			return new AssetIndex(size.GetHeight(), size.GetWidth());
		}
		return size;
	}

	private ApiClient CreateClient()
	{
		HtmlToPdfOptions options = this.Options();
		ApiClient client = new ApiClient();
		if (!string.IsNullOrEmpty(options.ChromiumEnginePath))
		{
			client.InstallPath(options.ChromiumEnginePath);
		}
		client.WorkingDirectory(options.ChromiumEngineTemporaryFilesPath);
		AssetIndex size = this.PageSize();
		client.PageSize(new AssetIndex(size.GetWidth(), size.GetHeight()));
		client.MarginLeft(options.MarginLeft);
		client.MarginRight(options.MarginRight);
		// sections: the page content keeps clear of a displayed header and footer
		client.MarginTop(options.MarginTop + (options.DisplayHeader ? this.converter.GetHeader() is PdfHeader header ? header.Height : 0 : 0));
		client.MarginBottom(options.MarginBottom + (options.DisplayFooter ? this.converter.GetFooter() is PdfFooter footer ? footer.Height : 0 : 0));
		// The engine's PDF is kept as it is, so the engine is asked for the final page: a viewport
		// as wide as the page (4/3 px per pt) and the web page width scaled onto it.
		int pageWidthPx = (int)System.Math.Round(size.GetWidth() * 4.0 / 3.0);
		int webPageWidth = options.WebPageWidth > 0 ? options.WebPageWidth : 1024;
		client.ViewportWidth(pageWidthPx);
		client.SourceWidth(webPageWidth);
		client.ScalePercent((int)System.Math.Round(100.0 * pageWidthPx / webPageWidth));
		client.ViewportHeight(options.WebPageHeight);
		client.MediaType(options.CssMediaType == HtmlToPdfCssMediaType.Print ? EngineCssMediaType.Print : EngineCssMediaType.Screen);
		client.JavaScriptEnabled(options.JavaScriptEnabled);
		client.TransparentBackground(!options.DrawBackground);
		client.RenderDelay(options.ConversionDelay * 1000);
		client.ScriptTimeout(options.NavigationTimeout * 1000);
		client.RestrictFileAccess(options.DenyLocalFileAccess);
		client.Cookies(ToDictionary(options.HttpCookies));
		client.HttpHeaders(ToDictionary(options.HttpHeaders));
		client.CustomCss(options.CustomCSS);
		client.CustomScript(options.PostLoadingScript);
		client.WaitTime(options.PostLoadingScriptDelayAfter);
		client.PageBreaks(options.PageRanges);
		// the HTTP cache mode: HttpCacheCode and ag number None/Clear, LocalOnly/ThirdParty, All alike
		client.SetSource((ag)((IConversionRequest)options).GetHttpCache());
		ProxyConfig proxy = ((IConversionRequest)options).GetProxyConfig();
		if (proxy != null && !string.IsNullOrEmpty(proxy.HostName))
		{
			// a proxy kind given goes in as the address's scheme (http://, socks4://, socks5://)
			string scheme = proxy.Type == NetworkProxyType.None ? "" : proxy.Type.ToString().ToLowerInvariant() + "://";
			client.ProxyAddress(scheme + (proxy.PortNumber > 0 ? proxy.HostName + ":" + proxy.PortNumber : proxy.HostName));
			if (!string.IsNullOrEmpty(proxy.Username))
			{
				client.ProxyUser(proxy.Username + ":" + proxy.Password);
			}
		}
		return client;
	}

	/// <summary>
	/// The page's URL (the base URL of an HTML string) with the authentication options' user name
	/// and password as its user information: the engine answers the server's challenge with them.
	/// </summary>
	private string WithLogin(string url)
	{
		IConversionRequest request = this.Options();
		System.Uri uri;
		if (string.IsNullOrEmpty(request.GetLoginUsername()) || !System.Uri.TryCreate(url, System.UriKind.Absolute, out uri) || uri.IsFile)
		{
			return url;
		}
		return new System.UriBuilder(uri) { UserName = System.Uri.EscapeDataString(request.GetLoginUsername()), Password = System.Uri.EscapeDataString(request.GetLoginPassword() ?? "") }.Uri.AbsoluteUri;
	}

	/// <summary>
	/// The named values as a dictionary (also the section renderer's cookies and headers).
	/// </summary>
	internal static Dictionary<string, string> ToDictionary(System.Collections.Specialized.NameValueCollection values)
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		if (values != null)
		{
			foreach (string name in values.AllKeys)
			{
				if (name != null)
				{
					result[name] = values[name];
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Removes the engine's link annotations that the options turn off from the loaded pages:
	/// external links (URI actions) unless <paramref name="external"/>, and internal ones (a
	/// destination, or a GoTo action) unless <paramref name="internalLinks"/>.
	/// </summary>
	private static void DropLinks(DocumentEngine document, bool external, bool internalLinks)
	{
		if (external && internalLinks)
		{
			return;
		}
		for (int i = 0; i < document.GetPageCount(); i++)
		{
			PageContent page = document.GetPage(i);
			List<object> annots = page.Source == null ? null : page.Source.Resolve(page.Annots) as List<object>;
			if (annots == null)
			{
				continue;
			}
			List<object> kept = annots.FindAll(annot =>
			{
				Dictionary<string, object> link = page.Source.Resolve(annot) as Dictionary<string, object>;
				if (link == null || !"Link".Equals(page.Source.Get(link, "Subtype")))
				{
					return true;
				}
				object action = page.Source.Get(page.Source.Get(link, "A") as Dictionary<string, object>, "S");
				return "URI".Equals(action) ? external : !(link.ContainsKey("Dest") || "GoTo".Equals(action)) || internalLinks;
			});
			page.Annots = kept.Count > 0 ? kept : null;
		}
	}

	/// <summary>
	/// Puts the engine's PDF into a new document and records the result figures; the scale factor
	/// is the one the web page was printed with (page width in pixels over web page width).
	/// </summary>
	private DocumentEngine CreateDocument(ApiClient client, byte[] pdf, ConversionStatistics stats, string log)
	{
		HtmlToPdfOptions options = this.Options();
		DocumentEngine document = this.converter.CreateDocument(((IPdfDocumentOptions)options).GetPdfStandard());
		// The pages are loaded with their resources, so that the document writes them out again
		// with the information, security and viewer preferences applied below.
		document.LoadFromStreamBytes(new System.IO.MemoryStream(pdf));
		// The converted document is compressed and its images resized and JPEG-encoded as a
		// PdfDocument's are, by the options' settings.
		document.SetCompression(((IPdfDocumentOptions)options).GetCompressionLevel());
		document.SetOptimizeImages(options.JpegCompressionEnabled);
		document.SetImageQuality(options.JpegCompressionLevel);
		document.MaxImageSize = ((IPdfConversionSettings)options).GetImagesMaxResolution();
		DropLinks(document, options.ExternalLinksEnabled, options.InternalLinksEnabled);
		document.ContentDocument().SetColorSpace((ColorSpace)((IPdfDocumentOptions)options).GetColorSpace());
		// sections: the header and footer drawn on every page that shows them
		document.DrawHeaderAndFooter(options.DisplayHeader ? this.converter.GetHeader() as PdfHeader : null,
			options.DisplayFooter ? this.converter.GetFooter() as PdfFooter : null, options.MarginLeft, options.MarginTop, options.MarginBottom);
		this.converter.ApplyDocumentOptions(document);

		AssetIndex size = this.PageSize();
		float scale = (float)client.ViewportWidth() / client.SourceWidth();
		int pages = document.GetPageCount();
		this.data.PageCount = pages;
		this.data.PagesOverLimit = 0;
		this.data.PdfPageSize = new AssetIndex(size.GetWidth(), size.GetHeight());
		this.data.PageScaleFactor = scale;
		this.data.LastPageIndex = pages - 1;
		this.data.PageRectangles = new Rect[pages];
		for (int i = 0; i < pages; i++)
		{
			this.data.PageRectangles[i] = new Rect(options.MarginLeft, options.MarginTop, size.GetWidth() - options.MarginLeft - options.MarginRight, size.GetHeight() - options.MarginTop - options.MarginBottom);
		}
		this.data.LastPageRectangle = pages > 0 ? this.data.PageRectangles[pages - 1] : new Rect(0, 0, 0, 0);
		this.data.ConsoleLog = log;
		if (stats != null)
		{
			this.data.WebPageSize = new AssetIndex(stats.ContentWidth(), stats.ContentHeight());
			this.data.HasWebPageInformation = true;
			this.data.Title = stats.Title();
			this.data.Keywords = stats.Keywords();
			this.data.Description = stats.Description();
		}
		return document;
	}
}
