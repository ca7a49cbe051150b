/*
 * AnchorPosition2: the enum AnchorPosition2 (Top, TopLeft, TopRight, Center, Bottom, BottomLeft, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum AnchorPosition2 : int
{
    Top = 0,
    TopLeft = 1,
    TopRight = 2,
    Center = 3,
    Bottom = 4,
    BottomLeft = 5,
    BottomRight = 6,
    Left = 7,
    Right = 8,
    None = 9,
}
