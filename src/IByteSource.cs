/*
 * IByteSource: the interface IByteSource.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface IByteSource
{
    byte GetByte(int index);
}
