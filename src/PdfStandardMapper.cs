/*
 * Maps the public PdfStandard to the engine's PdfStandardCode, member by member.
 */
using SelectPdf.Universal;

internal static class PdfStandardMapper
{
	internal static PdfStandardCode lna(PdfStandard standard)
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

	/// <summary>
	/// The engine settings for a new document of the given standard.
	/// </summary>
	internal static PdfStandardCode GetPdfStandardSettings(PdfStandard standard)
	{
		return lna(standard);
	}
}
