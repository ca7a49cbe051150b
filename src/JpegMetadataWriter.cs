/*
 * JPEG image writer that loads a source stream, fixes the format to JPEG and then applies
 * defaults. One constructor can also ask for the EXIF marker to be skipped.
 */
using System.IO;

internal sealed partial class JpegMetadataWriter : ImageWriterBase
{
    #region Fields
    private PdfStreamObject contentStream;
    private bool hasExif;
    private bool skipExif;
    /// <summary>
    /// Fixed byte sequence that ends in a zero byte.
    /// </summary>
    private readonly byte[] xmpNamespace =
    {
        0x68,
        0x74,
        0x74,
        0x70,
        0x3a,
        0x2F,
        0x2F,
        0x6E,
        0x73,
        0x2E,
        0x61,
        0x64,
        0x6F,
        0x62,
        0x65,
        0x2E,
        0x63,
        0x6F,
        0x6D,
        0x2F,
        0x78,
        0x61,
        0x70,
        0x2F,
        0x31,
        0x2E,
        0x30,
        0x2F,
        0x00
    };

    //JPEG SOI marker
    private byte[] startMarker = new byte[] { 0xFF, 0xD8 };
    /// <summary>
    /// Starts at -1 rather than 0, so an offset of 0 stays distinguishable from the initial value.
    /// </summary>
    private int exifOffset = -1;
    #endregion

    #region Constructors/Destructors

    /// <summary>
    /// Creates a new instance of the <see cref="JpegMetadataWriter"/> class, and loads an input image.
    /// </summary>
    /// <param name="source">source image</param>
    public JpegMetadataWriter(Stream source)
    {
        // Load runs before SetFormat and InitializeDefaults, so the defaults are applied after the
        // image is in place.
        this.Load(source);
        this.SetFormat(ImageFormat.Jpeg);
        InitializeDefaults();
    }

    /// <summary>
    /// Creates a new instance of the <see cref="JpegMetadataWriter"/> class, and loads an input image.
    /// </summary>
    /// <param name="source">source image</param>
    /// <param name="skip">true to skip EXIF marker</param>
    public JpegMetadataWriter(Stream source, bool skip)
    {
        this.Load(source);
        this.SetFormat(ImageFormat.Jpeg);
        // skipExif is set before InitializeDefaults so the defaults see the caller's choice. The
        // one-argument constructor leaves it false.
        skipExif = skip;
        InitializeDefaults();
    }
    
    #endregion

    /// <summary>
    /// Looks through the JPEG's marker segments from the SOI marker on for an APP1 segment that
    /// holds EXIF data and records its offset; with skipExif set the marker is not looked for.
    /// </summary>
    private void InitializeDefaults()
    {
        hasExif = false;
        exifOffset = -1;
        if (skipExif || stream == null || !stream.CanSeek)
        {
            return;
        }
        long start = stream.Position;
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream);
        if (stream.Length >= 4 && reader.ReadByte() == startMarker[0] && reader.ReadByte() == startMarker[1])
        {
            while (stream.Position + 4 <= stream.Length)
            {
                if (reader.ReadByte() != 0xFF)
                {
                    break;
                }
                int marker = reader.ReadByte();
                int length = reader.ReadByte() << 8 | reader.ReadByte();
                if (marker == 0xDA || length < 2)
                {
                    break;
                }
                if (marker == 0xE1 && length >= 8)
                {
                    long segment = stream.Position;
                    byte[] id = reader.ReadBytes(4);
                    if (id.Length == 4 && id[0] == 0x45 && id[1] == 0x78 && id[2] == 0x69 && id[3] == 0x66)
                    {
                        hasExif = true;
                        exifOffset = (int)segment - 4;
                        break;
                    }
                    stream.Position = segment;
                }
                stream.Position += length - 2;
            }
        }
        stream.Position = start;
    }
}
