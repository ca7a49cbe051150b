/*
 * What changes a loaded document allows: none, signatures exist, or append only (moved out of PdfProcessor.cs);
 * FormFieldsChanged, next in order, is what a new signature field reports.
 */
internal enum DocumentChangeState : int
{
    None = 0,
    SignaturesExists = 1,
    AppendOnly = 2,
    FormFieldsChanged = 3,
}
