/*
 * Kind of an embedded media clip: video or sound (moved unchanged out of PdfProcessor.cs).
 */
internal enum MediaKind : int
{
    Video = 0,
    Sound = 1,
}
