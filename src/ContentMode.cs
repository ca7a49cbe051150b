/*
 * ContentMode: the enum ContentMode (Dynamic, Static).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ContentMode : int
{
    Dynamic = 0,
    Static = 1,
}
