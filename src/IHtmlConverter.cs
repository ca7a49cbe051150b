/*
 * What the conversion runner asks of the HTML to PDF converter that started it: the options, the
 * header and footer, the renderers of their HTML sections, the first page numbers, a new document
 * engine, the finishing of the produced document, the posted form data and whether a conversion is
 * running.
 */
using System.Collections.Generic;

internal interface IHtmlConverter
{
	/// <summary>
	/// The conversion options.
	/// </summary>
	IPdfConversionSettings GetOptions();

	/// <summary>
	/// The header.
	/// </summary>
	ISectionContainer GetHeader();

	/// <summary>
	/// The footer.
	/// </summary>
	ISectionContainer GetFooter();

	/// <summary>
	/// The renderers of the HTML sections of the header (true) or the footer (false).
	/// </summary>
	IEnumerable<SectionRenderer> GetSectionRenderers(bool printMediaType);

	/// <summary>
	/// The first page number of the header (true) or the footer (false).
	/// </summary>
	int GetFirstPageNumber(bool isHeader);

	/// <summary>
	/// The engine of a new document for the given standard.
	/// </summary>
	DocumentEngine CreateDocument(PdfStandardCode document);

	/// <summary>
	/// Applies the document information, security and viewer preferences of the options to the
	/// produced document.
	/// </summary>
	void ApplyDocumentOptions(DocumentEngine result);

	/// <summary>
	/// Hands the HTML and the posted form data with its credentials to the conversion settings.
	/// </summary>
	void SetHtmlRequest(string html, List<IndexedSource> httpPostParameters, string httpPostUsername, string httpPostPassword, string httpCookiesUsername, string httpCookiesPassword);

	/// <summary>
	/// Whether a conversion is running.
	/// </summary>
	bool IsRunning();
}
