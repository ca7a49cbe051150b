/*
 * LineJoin: the enum LineJoin (Bevel, Miter, Round).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Declared out of numeric order: Miter is 0, Round is 1 and Bevel is 2. StrokeJoin uses 1 for
/// Bevel and 2 for Round, so casting LineJoin.Round to StrokeJoin yields Bevel; map by member
/// instead.
/// </summary>
internal enum LineJoin : int
{
    Bevel = 2,
    Miter = 0,
    Round = 1,
}
