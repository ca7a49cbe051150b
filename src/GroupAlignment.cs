/*
 * GroupAlignment: the enum GroupAlignment (CenterGroup, Center, Left, Right).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum GroupAlignment : int
{
    CenterGroup = 0,
    Center = 1,
    Left = 2,
    Right = 3,
}
