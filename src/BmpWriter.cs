/*
 * Creates a bmp image writer on a stream. The constructor assigns the stream and the Bmp format
 * and then calls Initialize.
 */
using System;
using System.IO;

/// <summary>
/// Writes images in the bmp format.
/// </summary>
internal sealed partial class BmpWriter : ImageWriterBase
{
    private PdfStreamObject data;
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

    /// <summary>
    /// Reads the bitmap from the stream: the 14-byte file header (which must start with "BM"), the
    /// info header up to the pixel offset it names (with the palette of an indexed bitmap), and the
    /// pixel rows after it.
    /// </summary>
    private void Initialize()
    {
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream);
        byte[] fileHeader = reader.ReadBytes(14);
        if (fileHeader.Length < 14 || fileHeader[0] != signature[0] || fileHeader[1] != signature[1])
        {
            throw new InvalidDataException();
        }
        int pixelOffset = BitConverter.ToInt32(fileHeader, 10);
        header = new byte[Math.Max(0, pixelOffset - 14)];
        int read = reader.Read(header, 0, header.Length);
        pixels = reader.ReadBytes((int)Math.Max(0L, stream.Length - stream.Position));
        if (read >= 16 && BitConverter.ToInt16(header, 14) <= 8)
        {
            palette = new ColorTable();
        }
    }
}
