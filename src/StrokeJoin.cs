/*
 * StrokeJoin: the enum StrokeJoin (Miter, Bevel, Round, MiterClipped).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum StrokeJoin : int
{
    Miter = 0,
    Bevel = 1,
    Round = 2,
    MiterClipped = 3,
}
