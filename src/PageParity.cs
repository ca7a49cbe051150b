/*
 * PageParity: the enum PageParity (Right, Left, Even).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum PageParity : int
{
    Right = 0,
    Left = 1,
    Even = 2,
}
