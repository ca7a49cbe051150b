/*
 * Creates a bmp image writer on a stream. The constructor assigns the stream and the Bmp format
 * and then calls Initialize.
 */
using System.IO;

/// <summary>
/// Writes images in the bmp format.
/// </summary>
internal sealed partial class BmpWriter : ImageWriterBase
{
    private ContentStream2 data;
    private LongRange range;
    private ColorTable palette;
    private byte[] header;
    private byte[] pixels;
    private byte[] signature = new byte[] { 66, 77 };

    public BmpWriter(Stream stream)
    {
        this.Assign(stream);
        this.Assign(ImageFormat.Bmp);
        Initialize();
    }
}
