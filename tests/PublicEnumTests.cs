/*
 * The public option enums reach the engine and the converter by numeric cast, so each must keep
 * the numbers of its internal counterpart member for member; a reordered member would map to the
 * wrong setting without any error.
 */
using SelectPdf.Universal;
using Xunit;

namespace Tests;

public class PublicEnumTests
{
	private static void SameNumbers<TPublic, TInternal>() where TPublic : struct, Enum where TInternal : struct, Enum
	{
		Assert.Equal(Enum.GetNames<TInternal>().Length, Enum.GetNames<TPublic>().Length);
		foreach (TInternal member in Enum.GetValues<TInternal>())
		{
			Assert.Equal(Convert.ToInt32(member), Convert.ToInt32(Enum.Parse<TPublic>(member.ToString())));
		}
	}

	[Fact]
	public void PublicEnumsCastToTheirInternalCounterparts()
	{
		SameNumbers<PdfFontStyle, FontStyleFlags>();
		SameNumbers<PdfEncryptionAlgorithm, FillStyle>();
		SameNumbers<PdfViewerPageMode, PageMode>();
		SameNumbers<PdfViewerPageLayout, NativePageLayout>();
		SameNumbers<PdfViewerFullScreenExitMode, NativeFullScreenExitMode>();
		SameNumbers<PdfCompressionLevel, PdfCompressionCode>();
		SameNumbers<PdfStandardFont, StandardFontType>();
		SameNumbers<PdfPageOrientation, OrientationValue>();
		SameNumbers<PdfTextHorizontalAlign, TextAlignment>();
		SameNumbers<HttpCacheMode, HttpCacheCode>();
		SameNumbers<HtmlToPdfCssMediaType, CssMediaTypeCode>();
		// The key sizes differ in name only: both run 1 to 4 in the same order.
		Assert.Equal(Enum.GetValues<EncryptionKeyLength>().Select(v => (int)v), Enum.GetValues<PdfEncryptionKeySize>().Select(v => (int)v));
	}
}
