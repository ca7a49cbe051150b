using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

/// <summary>
/// HTML to PDF through the public converter and the stand-in engine (stubs/html-engine, headless
/// Chromium).
/// </summary>
public class PublicConversionTests
{
    static readonly string EnginePath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));

    static HtmlToPdf Converter()
    {
        var converter = new HtmlToPdf();
        converter.Options.ChromiumEnginePath = EnginePath;
        return converter;
    }

    [Fact]
    public void ConvertHtmlString_PdfHasAPageWithTheText()
    {
        var converter = Converter();
        PdfDocument doc = converter.ConvertHtmlString("<html><head><title>T</title></head><body><p>Hello engine</p></body></html>");
        byte[] pdf = doc.Save();
        Assert.True(doc.Pages.Count >= 1);
        Assert.Contains("Hello engine", PdfText.Extract(pdf));
        Assert.Equal("T", converter.ConversionResult.WebPageInformation.Title);
    }

    [Fact]
    public async Task ConvertUrlAsync_FileUrl()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
        File.WriteAllText(file, "<p>From a file</p>");
        try
        {
            PdfDocument doc = await Converter().ConvertUrlAsync(new Uri(file).AbsoluteUri);
            Assert.Contains("From a file", PdfText.Extract(doc.Save()));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public async Task ConvertHtmlStringAsync_CancelledTokenCancels()
    {
        var cancelled = new CancellationToken(true);
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Converter().ConvertHtmlStringAsync("<p>x</p>", null, cancelled));
    }

    [Fact]
    public void MissingEngineProgram_Throws()
    {
        var converter = new HtmlToPdf();
        converter.Options.ChromiumEnginePath = Path.GetTempPath();
        Assert.ThrowsAny<Exception>(() => converter.ConvertHtmlString("<p>x</p>"));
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
        string raw = Encoding.Latin1.GetString(pdf);
        var streams = new List<string>();
        foreach (Match m in Regex.Matches(raw, @"/FlateDecode[^>]*>>\s*stream\r?\n"))
        {
            int start = m.Index + m.Length;
            int end = raw.IndexOf("endstream", start, StringComparison.Ordinal);
            using var z = new ZLibStream(new MemoryStream(pdf, start, end - start), CompressionMode.Decompress);
            var output = new MemoryStream();
            try { z.CopyTo(output); } catch (InvalidDataException) { }
            streams.Add(Encoding.Latin1.GetString(output.ToArray()));
        }
        var map = new Dictionary<int, string>();
        foreach (string s in streams)
        {
            foreach (Match m in Regex.Matches(s, @"<([0-9A-Fa-f]+)>[ \t]*<([0-9A-Fa-f]+)>[ \t]*<([0-9A-Fa-f]+)>"))
                for (int g = Hex(m.Groups[1].Value), u = Hex(m.Groups[3].Value); g <= Hex(m.Groups[2].Value); g++, u++)
                    map[g] = char.ConvertFromUtf32(u);
            foreach (Match m in Regex.Matches(s, @"^<([0-9A-Fa-f]{4})>\s*<([0-9A-Fa-f]+)>\s*$", RegexOptions.Multiline))
                map[Hex(m.Groups[1].Value)] = char.ConvertFromUtf32(Hex(m.Groups[2].Value));
        }
        var text = new StringBuilder();
        foreach (string s in streams.Where(s => s.Contains("BT")))
            foreach (Match m in Regex.Matches(s, @"<([0-9A-Fa-f]+)>\s*Tj|\[([^\]]*)\]\s*TJ"))
                foreach (Match h in Regex.Matches(m.Value, @"<([0-9A-Fa-f]+)>"))
                    for (int i = 0; i + 4 <= h.Groups[1].Length; i += 4)
                        text.Append(map.TryGetValue(Hex(h.Groups[1].Value.Substring(i, 4)), out string c) ? c : "?");
        return text.ToString();
    }

    static int Hex(string s) => Convert.ToInt32(s, 16);
}
