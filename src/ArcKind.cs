/*
 * ArcKind: the enum ArcKind (Circle, Ellipse, Arc).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ArcKind : int
{
    Circle = 0,
    Ellipse = 1,
    Arc = 2,
}
