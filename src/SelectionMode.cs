/*
 * SelectionMode: the enum SelectionMode (Single, Multiple).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum SelectionMode : int
{
    Single = 0,
    Multiple = 1,
}
