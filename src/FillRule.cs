/*
 * FillRule: the enum FillRule (EvenOdd, Nonzero).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// EvenOdd is 0 and therefore the default.
/// </summary>
internal enum FillRule : int
{
    EvenOdd = 0,
    Nonzero = 1,
}
