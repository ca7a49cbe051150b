/*
 * The PDF standard a document follows: the full format, the archival PDF/A or the exchange PDF/X
 * profile, in the order of the internal PdfStandardCode.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The PDF standard.
	/// </summary>
	public enum PdfStandard
	{
		/// <summary>The full PDF format, without the restrictions of a standard.</summary>
		Full,
		/// <summary>PDF/A, for long-term archiving.</summary>
		PdfA,
		/// <summary>PDF/X, for print exchange.</summary>
		PdfX
	}
}
