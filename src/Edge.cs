/*
 * Edge: the enum Edge (None, Top, Bottom, Left, Right).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// None is 0 and the default; the four sides take 1 to 4.
/// </summary>
internal enum Edge : int
{
    None = 0,
    Top = 1,
    Bottom = 2,
    Left = 3,
    Right = 4,
}
