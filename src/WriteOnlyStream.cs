/*
 * A write-only, forward-only Stream adapter that routes every written buffer and every flush into
 * a DeflateWriter. That DeflateWriter wraps the target stream at the chosen compression level.
 */
using System;
using System.IO;

internal sealed class WriteOnlyStream : Stream
{
  private DeflateWriter writer;

  /// <summary>
  /// The level and target stream are passed through to the DeflateWriter together with fixed flag
  /// arguments.
  /// </summary>
  public WriteOnlyStream(DeflateCompressionLevel level, Stream stream) => this.writer = new DeflateWriter(stream, true, level, false);

  /// <summary>
  /// CanRead and CanSeek report false, and Length, Position, Read, Seek and SetLength throw
  /// NotSupportedException. Copying data into this stream works, but any caller that queries its
  /// length or position fails.
  /// </summary>
  public override bool CanRead => false;

  public override bool CanSeek => false;

  public override bool CanWrite => true;

  public override void Flush() => this.writer.Finish();

  public override long Length => throw new NotSupportedException();

  public override long Position
  {
    get => throw new NotSupportedException();
    set => throw new NotSupportedException();
  }

  public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();

  public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

  public override void SetLength(long value) => throw new NotSupportedException();

  /// <summary>
  /// Forwards exactly count bytes starting at offset. Flush, by contrast, calls the argument-free
  /// Finish overload.
  /// </summary>
  public override void Write(byte[] buffer, int offset, int count) => this.writer.Write(buffer, offset, count, false);
}
