/*
 * FontPlatform: the enum FontPlatform (Apple, Microsoft, Trimmed, MicrosoftExt).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum FontPlatform : int
{
    Apple = 0,
    Microsoft = 4,
    Trimmed = 6,
    MicrosoftExt = 12,
}
