/*
 * What changes a loaded document allows: none, signatures exist, or append only (moved unchanged out of PdfProcessor.cs).
 */
internal enum DocumentChangeState : int
{
    None = 0,
    SignaturesExists = 1,
    AppendOnly = 2,
}
