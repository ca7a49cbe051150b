/*
 * FontSource: the enum FontSource (External, TableDirect).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum FontSource : int
{
    External = 0,
    TableDirect = 1,
}
