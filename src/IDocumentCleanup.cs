/*
 * Work a document does after an outside parser has filled it: PdfDocument brings the page
 * references of its templates up to date.
 */
internal interface IDocumentCleanup
{
	void PerformPostExternalParserWork();
}
