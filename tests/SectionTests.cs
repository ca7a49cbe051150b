/*
 * Tests of headers and footers on converted pages through the public converter and the stand-in
 * engine: text and image sections on every page with the page number and total, the display flags
 * and numbering settings, the colour a text section is drawn in (in the conversion's colour space), text outside WinAnsi in a
 * TrueType font, and an HTML section converted by the engine into the footer. The saved PDF is
 * read from its inflated content streams (each page's header and footer are drawn in one form
 * XObject) and its text through the fonts' ToUnicode maps.
 */
using System.Text;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using SkiaSharp;
using Xunit;

public class SectionTests
{
	private const string ThreePages = "<p style='page-break-after:always'>one</p><p style='page-break-after:always'>two</p><p>three</p>";

	private static HtmlToPdf Converter()
	{
		HtmlToPdf converter = new HtmlToPdf();
		converter.Options.ChromiumEnginePath = Tests.PublicConversionTests.EnginePath;
		converter.Options.DisplayHeader = true;
		converter.Options.DisplayFooter = true;
		return converter;
	}

	/// <summary>
	/// The inflated streams of the PDF that show text (hold a BT operator).
	/// </summary>
	private static List<string> TextStreams(byte[] pdf)
	{
		return Tests.PdfText.Streams(pdf).FindAll(s => s.Contains("BT"));
	}

	[Fact]
	public void HeaderAndFooterAreDrawnOnEveryPage()
	{
		MemoryStream jpeg = new MemoryStream();
		using (SKBitmap bitmap = new SKBitmap(40, 20))
		{
			bitmap.Erase(SKColors.Red);
			bitmap.Encode(jpeg, SKEncodedImageFormat.Jpeg, 90);
		}
		jpeg.Position = 0;
		HtmlToPdf converter = Converter();
		converter.Header.Add(new PdfTextSection(0, 10, 300, 20, "Report header", PdfFont.CreateStandardFont(PdfStandardFont.Helvetica, 12), new PdfColor(0, 0, 0)));
		converter.Header.Add(new PdfImageSection(400, 5, 40, 20, jpeg));
		converter.Header.Add(new PdfTextSection(150, 10, 200, 20, "Отчёт", PdfFont.CreateFromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", 10), null));
		converter.Header.Add(new PdfTextSection(300, 10, 100, 20, "中文", PdfFont.CreateCJKFont(PdfStandardCJKFont.SinoTypeSongLight, 10), null));
		converter.Footer.Add(new PdfTextSection(0, 5, 500, 20, "Page {page_number} of {total_pages}", PdfFont.CreateStandardFont(PdfStandardFont.Helvetica, 10), new PdfColor(0f, 1f, 1f, 0f)));
		// Add takes a null section; drawing skips it.
		converter.Header.Add(null);
		converter.Footer.Add(null);
		byte[] pdf = converter.ConvertHtmlString(ThreePages).Save();

		// Text outside WinAnsi in the TrueType font is shown by glyph ids, mapped back by ToUnicode.
		Assert.Equal(3, Regex.Matches(Tests.PdfText.Extract(pdf), "Отчёт").Count);
		// ... and embedded once, as a subset (the whole font file is over 700 KB).
		Assert.InRange(pdf.Length, 1, 150000);

		List<string> sections = TextStreams(pdf).FindAll(s => s.Contains("(Report header) Tj"));
		Assert.Equal(3, sections.Count);
		for (int i = 0; i < 3; i++)
		{
			Assert.Contains("(Page " + (i + 1) + " of 3) Tj", sections[i]);
			Assert.Contains("/Im0 Do", sections[i]);
			// CJK text is shown in UTF-16 for the font's Unicode CMap.
			Assert.Contains("<4E2D6587> Tj", sections[i]);
			// The CMYK colour 0, 1, 1, 0 is drawn as red.
			Assert.Contains("1 0 0 rg", sections[i]);
		}
		Assert.Contains("/DCTDecode", Encoding.Latin1.GetString(pdf));
		Assert.Contains("/Encoding /UniGB-UCS2-H", Encoding.Latin1.GetString(pdf));
	}

	[Fact]
	public void DisplayFlagsAndNumberingAreHonoured()
	{
		HtmlToPdf converter = Converter();
		converter.Header.DisplayOnFirstPage = false;
		converter.Header.DisplayOnEvenPages = false;
		converter.Header.Add(new PdfTextSection(0, 0, 300, 20, "Head", PdfFont.CreateStandardFont(PdfStandardFont.Courier, 10), null));
		converter.Footer.FirstPageNumber = 5;
		converter.Footer.TotalPagesOffset = 10;
		converter.Footer.Add(new PdfTextSection(0, 0, 300, 20, "{page_number}/{total_pages}", PdfFont.CreateStandardFont(PdfStandardFont.Courier, 10), null));
		List<string> streams = TextStreams(converter.ConvertHtmlString(ThreePages).Save()).FindAll(s => s.Contains("/13) Tj"));

		Assert.Equal(new[] { "(5/13) Tj", "(6/13) Tj", "(7/13) Tj" }, streams.ConvertAll(s => Regex.Match(s, @"\(\d+/13\) Tj").Value));
		Assert.Equal(new[] { false, false, true }, streams.ConvertAll(s => s.Contains("(Head) Tj")));
	}

	[Fact]
	public void SectionColoursAreWrittenInTheConversionColorSpace()
	{
		HtmlToPdf converter = Converter();
		converter.Options.ColorSpace = PdfColorSpace.CMYK;
		converter.Header.Add(new PdfTextSection(0, 0, 300, 20, "Red head", PdfFont.CreateStandardFont(PdfStandardFont.Courier, 10), new PdfColor(255, 0, 0)));
		string section = TextStreams(converter.ConvertHtmlString("<p>one</p>").Save()).Find(s => s.Contains("(Red head) Tj"));

		Assert.Contains("0 1 1 0 k", section);
		Assert.DoesNotContain(" rg", section);
	}

	[Fact]
	public void HtmlSectionIsConvertedIntoTheFooterOfEachPage()
	{
		HtmlToPdf converter = Converter();
		PdfHtmlSection section = new PdfHtmlSection(0, 0, 300, "<b>Footer markup</b>", null);
		section.Height = 30;
		section.WebPageWidth = 400;
		section.ChromiumEnginePath = converter.Options.ChromiumEnginePath;
		converter.Footer.Add(section);
		string text = Tests.PdfText.Extract(converter.ConvertHtmlString(ThreePages).Save());

		Assert.Equal(3, Regex.Matches(text, "Footer markup").Count);
	}
}
