/*
 * GlyphBase: the interface GlyphBase.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface GlyphBase
{
    float GetWidth();
    float GetHeight();
}
