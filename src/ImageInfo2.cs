/*
 * ImageInfo2: the class ImageInfo2.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class ImageInfo2
{
    public string name;
    public int width;
    public int height;
    public int bitsPerComponent;
    public byte[] data;
}
