/*
 * Maps the public PdfStandard to the engine's PdfStandardCode, member by member.
 */
using SelectPdf.Universal;

internal static class PdfStandardMapper
{
	internal static PdfStandardCode GetPdfStandardSettings(PdfStandard standard)
	{
		switch (standard)
		{
			case PdfStandard.PdfA:
				return PdfStandardCode.PdfA;
			case PdfStandard.PdfX:
				return PdfStandardCode.PdfX;
			default:
				return PdfStandardCode.Full;
		}
	}
}
