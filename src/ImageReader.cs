/*
 * Reads image information from a readable, seekable stream. The static constructor fills four byte
 * signatures, 2, 8, 3 and 3 bytes long, once per process. The instance constructor checks the
 * stream's capabilities, keeps the stream and then calls DetectFormat. Resolution defaults to 96 by 96
 * unless changed later.
 */
using System;
using System.IO;

internal sealed partial class ImageReader
{
  private static readonly byte[] jpegSignature;
  private static readonly byte[] pngSignature;
  private static readonly byte[] tiffLittleEndianSignature;
  private static readonly byte[] tiffBigEndianSignature;
  private StreamHeader header;
  private int format;
  private byte[] buffer;
  private Stream stream;
  private int position;
  private int dpiX = 96;
  private int dpiY = 96;

  public ImageReader(Stream stream)
  {
    // Both reading and seeking are required; otherwise ArgumentException is thrown before any
    // state is stored. A null stream fails here with NullReferenceException.
    if (!stream.CanRead || !stream.CanSeek)
      throw new ArgumentException(StringLookup.sfz(-1029291033));
    this.stream = stream;
    this.DetectFormat();
  }

  static ImageReader()
  {
    byte[] numArray1 = new byte[2]{ byte.MaxValue, 216 };
    jpegSignature = numArray1;
    byte[] numArray2 = new byte[8]
    {
       137,
       80,
       78,
       71,
       13,
       10,
       26,
       10
    };
    pngSignature = numArray2;
    byte[] numArray3 = new byte[3]
    {
       73,
       73,
       42
    };
    tiffLittleEndianSignature = numArray3;
    tiffBigEndianSignature = new byte[3]
    {
       77,
       77,
       0
    };
  }

  /// <summary>
  /// Reads the first bytes of the stream and tells the format by its signature (1 JPEG, 2 PNG,
  /// 3 TIFF, 0 unknown). For a JPEG with a JFIF header in dots per inch, the resolution is read
  /// from the file.
  /// </summary>
  private void DetectFormat()
  {
    this.stream.Position = 0L;
    this.buffer = new byte[(int) Math.Min(this.stream.Length, 64L)];
    this.position = this.stream.Read(this.buffer, 0, this.buffer.Length);
    this.stream.Position = 0L;
    if (StartsWith(jpegSignature))
    {
      this.format = 1;
      // APP0 "JFIF": units at offset 13 (1 = dots per inch), densities at 14 and 16.
      if (this.position >= 18 && this.buffer[3] == 0xE0 && this.buffer[6] == (byte) 'J' && this.buffer[13] == 1)
      {
        this.dpiX = this.buffer[14] << 8 | this.buffer[15];
        this.dpiY = this.buffer[16] << 8 | this.buffer[17];
      }
    }
    else if (StartsWith(pngSignature))
      this.format = 2;
    else if (StartsWith(tiffLittleEndianSignature) || StartsWith(tiffBigEndianSignature))
      this.format = 3;
    else
      this.format = 0;
  }

  private bool StartsWith(byte[] signature)
  {
    if (this.position < signature.Length)
      return false;
    for (int i = 0; i < signature.Length; i++)
    {
      if (this.buffer[i] != signature[i])
        return false;
    }
    return true;
  }
}
