/*
 * EncodingScheme: the enum EncodingScheme (Auto, ASCII, ASCIINumeric, Base256).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum EncodingScheme : int
{
    Auto = 0,
    ASCII = 1,
    ASCIINumeric = 2,
    Base256 = 3,
}
