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
	IPdfConversionSettings __nbb2b20f675d7f64d9410c98f();

	/// <summary>
	/// The header.
	/// </summary>
	ISectionContainer __nf244e1435b32a0933313497a();

	/// <summary>
	/// The footer.
	/// </summary>
	ISectionContainer __na1b074dc5b58adc2fa76fa72();

	/// <summary>
	/// The renderers of the HTML sections of the header (true) or the footer (false).
	/// </summary>
	IEnumerable<SectionRenderer> __n285dc7fd91b2971c323815c9(bool printMediaType);

	/// <summary>
	/// The first page number of the header (true) or the footer (false).
	/// </summary>
	int __n9cb1b2bf59d7e5c60357732d(bool isHeader);

	/// <summary>
	/// The engine of a new document for the given standard.
	/// </summary>
	DocumentEngine __n285dc7fd91b2971c323815c9(PdfStandardCode document);

	/// <summary>
	/// Applies the document information, security and viewer preferences of the options to the
	/// produced document.
	/// </summary>
	void __n285dc7fd91b2971c323815c9(DocumentEngine result);

	/// <summary>
	/// Hands the HTML and the posted form data with its credentials to the conversion settings.
	/// </summary>
	void __n285dc7fd91b2971c323815c9(string html, List<IndexedSource> httpPostParameters, string httpPostUsername, string httpPostPassword, string httpCookiesUsername, string httpCookiesPassword);

	/// <summary>
	/// Whether a conversion is running.
	/// </summary>
	bool __n4e6eda2772f3e3233526adc1();
}
