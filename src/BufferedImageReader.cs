/*
 * Reads image bytes from a stream and holds the JPEG and PNG leading-byte signatures used to tell
 * those formats apart.
 */
using System;
using System.IO;
using System.IO.Compression;

internal sealed partial class BufferedImageReader
{
    private static readonly byte[] JpegSignature;
    private static readonly byte[] PngSignature;

    private ByteSource source;
    private int position;
    private byte[] buffer;
    private Stream stream;
    private int length;

    /// <summary>
    /// The stream must be readable and seekable or nothing is stored. ReadWholeStream then runs against the
    /// stored stream.
    /// </summary>
    internal BufferedImageReader(Stream stream)
    {
        if (!stream.CanRead || !stream.CanSeek)
        {
            throw new ArgumentException("Image stream must be readable and seekable");
        }

        this.stream = stream;
        ReadWholeStream();
    }

    /// <summary>
    /// These are the standard file signatures: JPEG files begin with two bytes and PNG files with a
    /// fixed eight-byte header.
    /// </summary>
    static BufferedImageReader()
    {
        var jpeg = new byte[2] { 0xFF, 0xD8 };
        var png = new byte[8] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        JpegSignature = jpeg;
        PngSignature = png;
    }

    /// <summary>
    /// Reads the whole stream into the buffer from its start and keeps its length; position is
    /// where reading goes on.
    /// </summary>
    private void ReadWholeStream()
    {
        stream.Position = 0;
        length = (int)stream.Length;
        buffer = new byte[length];
        int read = 0;
        while (read < length)
        {
            int n = stream.Read(buffer, read, length - read);
            if (n <= 0)
            {
                break;
            }
            read += n;
        }
        length = read;
        position = 0;
    }
}
