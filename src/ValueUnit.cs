/*
 * ValueUnit: the enum ValueUnit (None, Points, Percentage).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ValueUnit : int
{
    None = 0,
    Points = 1,
    Percentage = 2,
}
