/*
 * Implemented by every element of the public API that is drawn or converted (page elements,
 * sections, the HTML converter): it gives the export options the element is rendered with.
 */
internal interface PdfElementBase
{
	/// <summary>
	/// The export options.
	/// </summary>
	PdfExportOptions GetExportOptions();
}
