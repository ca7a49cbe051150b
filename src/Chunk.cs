/// <summary>
/// Holds a growable MemoryStream with an index, an info record and offsets.
/// </summary>
internal sealed class Chunk
{
  internal System.IO.MemoryStream Buffer = new System.IO.MemoryStream();
  
  internal aey Info;
  
  internal int Index;
  
  private int offset;
  
  private int length;
  
  private int position;
}
