/// <summary>
/// Exposes at most a fixed number of bytes from an inner stream. remaining counts down from length
/// on every read. Once it reaches zero, reads return end-of-stream without touching the inner
/// stream, and the base member SetEnded is called with true. If the inner stream
/// ends before the limit is reached, an EndOfStreamException is thrown instead of returning a short
/// result.
/// </summary>
internal sealed class LimitedStream : LimitedStreamBase
{
  private byte[] buffer = new byte[0];
  
  private int length;
  
  private int remaining;
  
  internal LimitedStream(System.IO.Stream stream, int length) : base(stream, length)
  {
    // A negative length is rejected before any state is set.
    if (length < 0)
    {
      throw new System.ArgumentException(StringLookup.sfz(-1029556216));
    }
    
    this.length = length;
    
    this.remaining = length;
    
    // For a zero length, the end state is signalled right away, because no read will ever reach
    // the countdown below.
    if (length == 0)
    {
      this.SetEnded(true);
    }
  }
  
  public override int ReadByte()
  {
    if (this.remaining == 0)
    {
      return -1;
    }
    
    int value = this.innerStream.ReadByte();
    
    // The inner stream ended before the limit was reached, which is treated as an error, not as a
    // normal end.
    if (value < 0)
    {
      throw new System.IO.EndOfStreamException(StringLookup.sfz(-1029560903));
    }
    
    this.remaining = this.remaining - 1;
    
    if (this.remaining == 0)
    {
      this.SetEnded(true);
    }
    
    return value;
  }
  
  public override int Read(byte[] buffer, int offset, int count)
  {
    if (this.remaining == 0)
    {
      return 0;
    }
    
    // Caps the request at the bytes left. Example: with remaining 10 and count 4096, at most 10
    // bytes are requested, and remaining drops by the number actually read.
    int toRead = System.Math.Min(count, this.remaining);
    
    int read = this.innerStream.Read(buffer, offset, toRead);
    
    if (read < 1 && toRead > 0)
    {
      throw new System.IO.EndOfStreamException(StringLookup.sfz(-1029560873));
    }
    
    this.remaining = this.remaining - read;
    
    if (this.remaining == 0)
    {
      this.SetEnded(true);
    }
    
    return read;
  }
}
