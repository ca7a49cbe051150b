/*
 * DockStyle: the enum DockStyle (None, Bottom, Top, Left, Right, Fill).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum DockStyle : int
{
    None = 0,
    Bottom = 1,
    Top = 2,
    Left = 3,
    Right = 4,
    Fill = 5,
}
