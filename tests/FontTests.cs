/*
 * Checks text measurement on each kind of PdfFont: standard Helvetica and Courier widths, a CJK
 * font's full and half widths, a TrueType file's family and the errors for bad input, and system
 * fonts looked up by family and style.
 */
using SelectPdf.Universal;
using Xunit;

namespace Tests;

public class FontTests
{
	/// <summary>
	/// The TrueType and system-font tests need DejaVu Sans at this path.
	/// </summary>
	private const string DejaVuSans = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

	[Fact]
	public void StandardFontMeasuresText()
	{
		PdfFont font = PdfFont.CreateStandardFont(PdfStandardFont.Helvetica, 12);
		// Helvetica's widths for "Hello World" add up to 5.167 em; the widths come from whichever
		// metric-compatible font is installed, so allow for a near match.
		Assert.InRange(font.GetTextWidth("Hello World"), 55f, 75f);
		Assert.Equal(2 * font.GetCharWidth('l'), font.GetTextWidth("ll"), 3);
		// Courier is monospaced at 0.6 em, so 12 x 0.6 = 7.2 points.
		Assert.Equal(7.2f, PdfFont.CreateStandardFont(PdfStandardFont.Courier, 12).GetCharWidth('W'), 3);
	}

	[Fact]
	public void CjkFontMeasuresFullAndHalfWidth()
	{
		PdfFont font = PdfFont.CreateCJKFont(PdfStandardCJKFont.SinoTypeSongLight, 10);
		// Two full-width ideographs at 10 each plus a half-width 'a' at 5 make 25.
		Assert.Equal(25f, font.GetTextWidth("\u4e2d\u6587a"), 3);
	}

	[Fact]
	public void TrueTypeFileLoadsWithItsWidths()
	{
		PdfFont font = PdfFont.CreateFromFile(DejaVuSans, 10);
		Assert.Equal("DejaVu Sans", font.FontFamily);
		Assert.True(font.GetTextSize("Hello").Width > font.GetTextSize("Hi").Width);
		// Sixty-four zero bytes are not a font, and a missing file fails with the same exception.
		Assert.Throws<FontException>(() => PdfFont.CreateFromBytes(new byte[64], 10));
		Assert.Throws<FontException>(() => PdfFont.CreateFromFile("/no/such/font.ttf", 10));
	}

	[Fact]
	public void SystemFontIsFoundByFamily()
	{
		Assert.Contains("DejaVu Sans", PdfSystemFonts.InstalledFamilies);
		Assert.False(PdfSystemFonts.IsFamilyInstalled("No Such Family"));
		Assert.NotNull(PdfSystemFonts.LoadFontBytes("DejaVu Sans", PdfFontStyle.Bold));
		PdfFont bold = PdfFont.CreateFromSystemFont("DejaVu Sans", 10, PdfFontStyle.Bold);
		Assert.Equal("DejaVu Sans", bold.GetSystemFont().FamilyName);
		Assert.True(bold.GetTextWidth("Hello") > PdfFont.CreateFromSystemFont("DejaVu Sans", 10).GetTextWidth("Hello"));
	}
}
