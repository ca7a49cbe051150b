/*
 * Renderer of one HTML section of a header or footer (PdfHtmlSection.GetOrCreateRenderer). It
 * hands no render items ahead of drawing (GetRenderItems()). Drawing (Draw(canvas, ...)) converts the
 * section's URL or HTML with the engine once (the section's options: engine path, temporary
 * folder, web page width, media type, scripts, background, delays, cookies, headers, CSS, HTTP
 * cache), reads the first page of the engine's PDF and places it as a form XObject at the
 * section's position on the page: as wide as the section (the page's width right of it when no
 * width is set) and as high as the section (down to the page's bottom when no height is set).
 */
using System.Collections.Generic;
using System.IO;
using SelectPdf.Universal;

internal sealed class SectionRenderer
{
	private readonly PdfHtmlSection section;

	private readonly List<IRenderItem> items = new List<IRenderItem>();

	/// <summary>
	/// The converted section (a page read from the engine's PDF), by the size it was made for.
	/// </summary>
	private PageContent form;

	internal SectionRenderer(PdfHtmlSection section)
	{
		this.section = section;
	}

	internal IList<IRenderItem> GetRenderItems()
	{
		return this.items;
	}

	internal void Draw(IPdfCanvas canvas, float x, float y, int first, int second, bool flag)
	{
		ViewHost view = canvas as ViewHost;
		PageContent page = view == null ? null : view.Page;
		if (page == null)
		{
			return;
		}
		float left = x + section.X, top = y + section.Y;
		float width = section.Width > 0 ? section.Width : page.Size.GetWidth() - left;
		float height = section.Height > 0 ? section.Height : page.Size.GetHeight() - top;
		if (form == null || form.Size.GetWidth() != width || form.Size.GetHeight() != height)
		{
			form = Convert(width, height);
		}
		page.Forms.Add(form);
		page.AppendContent("q 1 0 0 1 " + WriterState.Number(left) + " " + WriterState.Number(page.Size.GetHeight() - top - height) + " cm /Fm" + (page.Forms.Count - 1) + " Do Q\n");
	}

	/// <summary>
	/// Has the engine render the section on a page of the given size (in points, no margins) and
	/// gives the first page of its PDF sized to the area.
	/// </summary>
	private PageContent Convert(float width, float height)
	{
		ApiClient client = new ApiClient();
		if (!string.IsNullOrEmpty(section.ChromiumEnginePath))
		{
			client.InstallPath(section.ChromiumEnginePath);
		}
		client.WorkingDirectory(section.ChromiumEngineTemporaryFilesPath);
		client.PageSize(new AssetIndex(width, height));
		client.MarginLeft(0);
		client.MarginRight(0);
		client.MarginTop(0);
		client.MarginBottom(0);
		int widthPx = (int)System.Math.Round(width * 4.0 / 3.0);
		client.ViewportWidth(widthPx);
		client.ScalePercent((int)System.Math.Round(100.0 * widthPx / (section.WebPageWidth > 0 ? section.WebPageWidth : widthPx)));
		client.ViewportHeight(section.WebPageHeight);
		client.MediaType(section.CssMediaType == HtmlToPdfCssMediaType.Print ? EngineCssMediaType.Print : EngineCssMediaType.Screen);
		client.JavaScriptEnabled(section.JavaScriptEnabled);
		client.TransparentBackground(!section.DrawBackground);
		client.RenderDelay(section.ConversionDelay * 1000);
		client.ScriptTimeout(section.MaxPageLoadTime * 1000);
		client.RestrictFileAccess(section.DenyLocalFileAccess);
		client.Cookies(ConversionRunner.ToDictionary(section.HttpCookies));
		client.HttpHeaders(ConversionRunner.ToDictionary(section.HttpHeaders));
		client.CustomCss(section.CustomCSS);
		client.CustomScript(section.PostLoadingScript);
		client.SetSource((ag)((IConversionRequest)section).GetHttpCache());
		ConversionStatistics stats;
		string log;
		byte[] pdf = string.IsNullOrEmpty(section.Url) ? client.ConvertHtml(section.HtmlString, section.BaseUrl, out stats, out log) : client.ConvertUrl(section.Url, out stats, out log);
		((IPdfPositionedElement)section).SetConsoleLog(log);
		DocumentEngine document = new DocumentEngine(null, DefaultValues.Standard);
		document.LoadFromStreamBytes(new MemoryStream(pdf));
		PageContent converted = document.GetPage(0);
		converted.Size = new AssetIndex(width, height);
		return converted;
	}
}
