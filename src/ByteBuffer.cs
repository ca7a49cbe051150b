/// <summary>
/// Fixed-capacity byte array with a position starting at 0 and a text encoding looked up by name
/// when the object is created.
/// </summary>
internal sealed class ByteBuffer
{
  private readonly System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(StringLookup.sfz(-1029277809));
  
  private byte[] buffer;
  
  private int position;
  
  public ByteBuffer(int capacity)
  {
    this.buffer = new byte[capacity];
  }
}
