/*
 * VerticalPosition: the enum VerticalPosition (Top, Middle, Bottom).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum VerticalPosition : int
{
    Top = 0,
    Middle = 1,
    Bottom = 2,
}
