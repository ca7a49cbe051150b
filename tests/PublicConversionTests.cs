/*
 * Converts HTML strings and served pages through HtmlToPdf, with each test building its own
 * converter that points at the engine directory, and checks the result by reading the saved PDF
 * bytes back as text. Site starts an HttpListener on a free loopback port the first time Site.Url
 * is read, and keeps it serving for the rest of the process. Each request gets its own task, and
 * Page chooses the body, status and headers by path. PdfText inflates the Flate streams of a saved
 * PDF, builds one glyph-to-Unicode map from every ToUnicode table, and then decodes the
 * text-showing operators with it.
 */
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

/// <summary>
/// HTML to PDF through the public converter and the stand-in engine (stubs/HtmlEngine, built into
/// stubs/bin; headless Chromium), on HTML strings and on pages served on 127.0.0.1.
/// </summary>
public class PublicConversionTests
{
    /// <summary>
    /// Resolved four levels above the test output directory, so the path does not depend on the
    /// working directory; GetFullPath folds the ".." parts away.
    /// </summary>
    internal static readonly string EnginePath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/bin"));

    /// <summary>
    /// The engine path has to be set before any conversion; MissingEngineProgram_Throws shows that
    /// a directory without the engine fails.
    /// </summary>
    static HtmlToPdf Converter()
    {
        var converter = new HtmlToPdf();
        converter.Options.ChromiumEnginePath = EnginePath;
        return converter;
    }

    [Fact]
    public void ConvertHtmlString_TitledSections()
    {
        var converter = Converter();
        PdfDocument doc = converter.ConvertHtmlString("<html><head><title>Two parts</title></head><body><h1>Part one</h1><p>Hello engine</p><h1>Part two</h1><p>Goodbye</p></body></html>");
        string text = PdfText.Extract(doc.Save());
        // The result is read from the converter after the call, so it describes the most recent
        // conversion; AsyncForms_ConvertAndFillResult shows that the next one replaces it.
        HtmlToPdfResult result = converter.ConversionResult;
        Assert.Contains("Hello engine", text);
        Assert.Contains("Part two", text);
        Assert.Equal("Two parts", result.WebPageInformation.Title);
        Assert.Equal(doc.Pages.Count, result.PdfPageCount);
        // With a precision of 0 both sides are rounded, so a width of 595.28 points passes as 595.
        Assert.Equal(595, result.PdfPageSize.Width, 0);
        // 1024 is the width of the web page as laid out, not the PDF width.
        Assert.Equal(1024, result.WebPageSize.Width, 0);
    }

    [Fact]
    public void ConvertHtmlString_BaseUrlResolvesRelativeScript()
    {
        // With Site.Url as the base, "base.js" resolves to Site.Url + "base.js"; the text appears
        // only if the script was fetched and run.
        PdfDocument doc = Converter().ConvertHtmlString("<p>Before</p><script src=\"base.js\"></script>", Site.Url);
        Assert.Contains("Written by base.js", PdfText.Extract(doc.Save()));
    }

    [Fact]
    public void ConvertUrl_TallServedPageGivesSeveralPages()
    {
        var converter = Converter();
        PdfDocument doc = converter.ConvertUrl(Site.Url + "tall.html");
        // 300 paragraphs need more than three pages; "Paragraph 300" checks that the last one was
        // not cut off.
        Assert.True(doc.Pages.Count > 3);
        Assert.Equal(doc.Pages.Count, converter.ConversionResult.PdfPageCount);
        Assert.Equal("Tall", converter.ConversionResult.WebPageInformation.Title);
        Assert.Contains("Paragraph 300", PdfText.Extract(doc.Save()));
        // The console.log in tall.html is what fills ConsoleLog.
        Assert.NotEmpty(converter.ConversionResult.ConsoleLog);
    }

    [Fact]
    public async Task AsyncForms_ConvertAndFillResult()
    {
        var converter = Converter();
        PdfDocument fromUrl = await converter.ConvertUrlAsync(Site.Url + "tall.html");
        Assert.Equal(fromUrl.Pages.Count, converter.ConversionResult.PdfPageCount);
        PdfDocument fromHtml = await converter.ConvertHtmlStringAsync("<title>Async</title><p>Async text</p>", Site.Url);
        Assert.Contains("Async text", PdfText.Extract(fromHtml.Save()));
        Assert.Equal("Async", converter.ConversionResult.WebPageInformation.Title);
    }

    [Fact]
    public async Task ConvertHtmlStringAsync_CancellingStopsTheConversion()
    {
        var converter = Converter();
        // The delay keeps the conversion waiting well past the moment the token fires at 1.5 s.
        // The range requires that it did not stop before 1 s and did not wait out the delay.
        converter.Options.ConversionDelay = 60;
        using var cancel = new CancellationTokenSource(1500);
        var watch = System.Diagnostics.Stopwatch.StartNew();
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => converter.ConvertHtmlStringAsync("<p>x</p>", null, cancel.Token));
        Assert.InRange(watch.ElapsedMilliseconds, 1000, 20000);
    }

    [Fact]
    public async Task SecondConversionWhileConverting_Throws()
    {
        var converter = Converter();
        converter.Options.ConversionDelay = 60;
        using var cancel = new CancellationTokenSource();
        // Not awaited, so the first conversion is still running when the synchronous call below
        // tries to start a second one.
        Task<PdfDocument> first = converter.ConvertHtmlStringAsync("<p>x</p>", null, cancel.Token);
        Assert.Throws<InvalidOperationException>(() => converter.ConvertHtmlString("<p>y</p>"));
        // Cancelling and then awaiting the first task ends it inside the test and observes its
        // cancellation.
        cancel.Cancel();
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => first);
    }

    [Fact]
    public async Task EmptyUrl_ThrowsHtmlToPdfException()
    {
        // Throws and ThrowsAsync require exactly HtmlToPdfException, not a derived type, on both
        // the synchronous and the asynchronous path.
        Assert.Throws<HtmlToPdfException>(() => Converter().ConvertUrl(""));
        await Assert.ThrowsAsync<HtmlToPdfException>(() => Converter().ConvertUrlAsync(""));
    }

    [Fact]
    public void Options_ReachTheEngine()
    {
        var converter = Converter();
        HtmlToPdfOptions options = converter.Options;
        options.PdfPageSize = PdfPageSize.A5;
        options.PdfPageOrientation = PdfPageOrientation.Landscape;
        options.MarginTop = 36;
        options.CssMediaType = HtmlToPdfCssMediaType.Print;
        options.JavaScriptEnabled = false;
        options.HttpCookies.Add("flavour", "oat");
        options.HttpHeaders.Add("X-Test", "header-value");
        options.Authentication.Username = "ann";
        options.Authentication.Password = "secret";
        // private.html answers 401 until the right Basic credentials arrive, and then echoes the
        // cookie and header it got, so each assertion below ties one option to what the page saw.
        PdfDocument doc = converter.ConvertUrl(Site.Url + "private.html");
        string text = PdfText.Extract(doc.Save());
        Assert.Contains("user ann", text);
        Assert.Contains("flavour=oat", text);
        Assert.Contains("header header-value", text);
        Assert.Contains("print media", text);
        // With scripts off, the page's document.write never runs.
        Assert.DoesNotContain("script ran", text);
        // A5 is about 420 by 595 points, and landscape swaps the two, so the first page is about
        // 595 wide and 420 high.
        Assert.InRange(doc.Pages[0].PageSize.Width, 594, 597);
        Assert.InRange(doc.Pages[0].PageSize.Height, 419, 421);
    }

    [Fact]
    public void PageThatFailsToLoad_ThrowsTheEngineError()
    {
        // Port 1 is among the ports browsers refuse to fetch, so the engine fails before any
        // connection and its error name has to reach the exception message.
        var e = Assert.ThrowsAny<Exception>(() => Converter().ConvertUrl("http://127.0.0.1:1/"));
        Assert.Contains("ERR_UNSAFE_PORT", e.Message);
    }

    [Fact]
    public void MissingEngineProgram_Throws()
    {
        var converter = new HtmlToPdf();
        // The temp directory holds no engine program, so the conversion must fail; the exact
        // exception type is not pinned.
        converter.Options.ChromiumEnginePath = Path.GetTempPath();
        Assert.ThrowsAny<Exception>(() => converter.ConvertHtmlString("<p>x</p>"));
    }
}

/// <summary>
/// Pages served on 127.0.0.1 (a free port) for the URL conversions: a tall page, a script for
/// base URL tests, a script that shows the cache control it was asked with and a page behind
/// basic authentication that shows the cookie and header it got.
/// </summary>
static class Site
{
    /// <summary>
    /// A static initializer, so the server starts once per process, on the first use of Site, and
    /// all tests share it.
    /// </summary>
    public static readonly string Url = Start();

    static string Start()
    {
        // Binding to port 0 lets the OS pick a free port. The probe is stopped at once so that
        // HttpListener can bind the same port.
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new System.Net.HttpListener();
        string url = $"http://127.0.0.1:{port}/";
        // HttpListener prefixes must end with "/".
        listener.Prefixes.Add(url);
        listener.Start();
        // The accept loop runs for the life of the process and is never awaited.
        Task.Run(async () =>
        {
            while (true)
            {
                var context = await listener.GetContextAsync();
                // Each request on its own, and one the browser gave up on (closing) ends quietly.
                _ = Task.Run(() =>
                {
                    try
                    {
                        var response = context.Response;
                        // Page runs before anything is written, because it may set the status code
                        // and headers, and those go out with the first write of the body.
                        byte[] bytes = Encoding.UTF8.GetBytes(Page(context.Request, response));
                        // Paths ending in .js are sent as JavaScript so the browser runs them as
                        // scripts.
                        response.ContentType = context.Request.Url.AbsolutePath.EndsWith(".js") ? "text/javascript" : "text/html; charset=utf-8";
                        response.OutputStream.Write(bytes);
                        response.Close();
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        });
        return url;
    }

    static string Page(System.Net.HttpListenerRequest request, System.Net.HttpListenerResponse response)
    {
        switch (request.Url.AbsolutePath)
        {
            case "/tall.html":
                return "<title>Tall</title><script>console.log('tall page')</script>" + string.Concat(Enumerable.Range(1, 300).Select(i => $"<p>Paragraph {i}</p>"));
            case "/base.js":
                return "document.write('<p>Written by base.js</p>')";
            case "/cache.js":
                // Url.Query includes the leading "?", which Substring(1) drops: a query of "?a"
                // gives "a". The page echoes the Cache-Control header it was sent.
                return $"document.write('<p>{request.Url.Query.Substring(1)} cache {request.Headers["Cache-Control"]}</p>')";
            case "/private.html":
                string auth = request.Headers["Authorization"];
                // The expected header is "Basic " plus the Base64 of "user:password" in UTF-8. Any
                // other value, including a missing header, gets the challenge below.
                if (auth != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ann:secret")))
                {
                    response.StatusCode = 401;
                    // The WWW-Authenticate challenge is what makes the browser retry with the
                    // credentials from the options.
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                    return "denied";
                }
                // The doubled braces are literal braces in the interpolated string. The @media
                // print rule fills #m only under print media, and the document.write adds "script
                // ran" only when scripts run.
                return $"<style>@media print{{#m:after{{content:'print media'}}}}</style><p>user ann</p><p>{request.Headers["Cookie"]}</p>"
                    + $"<p>header {request.Headers["X-Test"]}</p><p id=m></p><script>document.write('script ran')</script>";
            default:
                response.StatusCode = 404;
                return "not found";
        }
    }
}

/// <summary>
/// Text of a Chromium PDF: the hex glyph strings of the inflated content streams, mapped to
/// Unicode through the fonts' ToUnicode maps.
/// </summary>
static class PdfText
{
    public static string Extract(byte[] pdf)
    {
        List<string> streams = Streams(pdf);
        var map = new Dictionary<int, string>();
        foreach (string s in streams)
        {
            // bfrange entries map a run of codes: <0003> <0005> <0041> maps 3, 4 and 5 to A, B and
            // C. A single map serves all fonts, so a code mapped by two fonts keeps the later
            // mapping.
            foreach (Match m in Regex.Matches(s, @"<([0-9A-Fa-f]+)>[ \t]*<([0-9A-Fa-f]+)>[ \t]*<([0-9A-Fa-f]+)>"))
                for (int g = Hex(m.Groups[1].Value), u = Hex(m.Groups[3].Value); g <= Hex(m.Groups[2].Value); g++, u++)
                    map[g] = char.ConvertFromUtf32(u);
            // bfchar entries give one 4-digit code and one target per line; Multiline makes ^ and
            // $ match at each line.
            foreach (Match m in Regex.Matches(s, @"^<([0-9A-Fa-f]{4})>\s*<([0-9A-Fa-f]+)>\s*$", RegexOptions.Multiline))
                map[Hex(m.Groups[1].Value)] = char.ConvertFromUtf32(Hex(m.Groups[2].Value));
        }
        var text = new StringBuilder();
        // Only streams containing "BT" (begin text) are scanned. Hex strings shown by Tj or inside
        // TJ arrays are read as 2-byte codes, 4 hex digits at a time, and the numbers between
        // strings in a TJ array are dropped.
        foreach (string s in streams.Where(s => s.Contains("BT")))
            foreach (Match m in Regex.Matches(s, @"<([0-9A-Fa-f]+)>\s*Tj|\[([^\]]*)\]\s*TJ"))
                foreach (Match h in Regex.Matches(m.Value, @"<([0-9A-Fa-f]+)>"))
                    for (int i = 0; i + 4 <= h.Groups[1].Length; i += 4)
                        text.Append(map.TryGetValue(Hex(h.Groups[1].Value.Substring(i, 4)), out string c) ? c : "?");
        return text.ToString();
    }

    /// <summary>
    /// The Flate streams of the PDF, inflated (as far as they inflate), in file order.
    /// </summary>
    public static List<string> Streams(byte[] pdf)
    {
        // Latin-1 maps each byte to exactly one char, so a string index here is also the byte
        // offset used for the MemoryStream below.
        string raw = Encoding.Latin1.GetString(pdf);
        var streams = new List<string>();
        // [^>]* matches only when nothing between /FlateDecode and the closing >> contains ">", so
        // a dictionary with a nested dictionary after the filter is not found.
        foreach (Match m in Regex.Matches(raw, @"/FlateDecode[^>]*>>\s*stream\r?\n"))
        {
            int start = m.Index + m.Length;
            int end = raw.IndexOf("endstream", start, StringComparison.Ordinal);
            // ZLibStream expects the 2-byte zlib header that PDF Flate streams carry, not raw
            // deflate.
            using var z = new ZLibStream(new MemoryStream(pdf, start, end - start), CompressionMode.Decompress);
            var output = new MemoryStream();
            // On damaged data the bytes inflated so far are kept, and the other streams are still
            // read.
            try { z.CopyTo(output); } catch (InvalidDataException) { }
            streams.Add(Encoding.Latin1.GetString(output.ToArray()));
        }
        return streams;
    }

    /// <summary>
    /// Parses base 16: "0041" gives 65.
    /// </summary>
    static int Hex(string s) => Convert.ToInt32(s, 16);
}
