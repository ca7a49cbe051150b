/// <summary>
/// Describes a range that begins at a start position, in one of three shapes chosen by the
/// constructor: a single range with a BufferConfig, a full range with top, right, bottom and left
/// edges, or a row, column and length span. isSingle and isFull record the shape, and ToString
/// formats only the fields that shape sets.
/// </summary>
internal sealed class ClipRange
{
   public bool isSingle;
   public bool isFull;
   public int start;
   public BufferConfig config;
   public int top;
   public int right;
   public int bottom;
   public int left;
   public int row;
   public int column;
   public int length;

   public ClipRange(int start, BufferConfig config)
   {
      this.isSingle = true;
      this.isFull = false;
      this.start = start;
      this.config = config;
   }

   public ClipRange(int start, int top, int right, int bottom, int left)
   {
      this.isSingle = false;
      this.start = start;
      this.top = top;
      this.right = right;
      this.bottom = bottom;
      this.left = left;
      this.isFull = true;
   }

   public ClipRange(int start, int row, int column, int length)
   {
      // Both flags stay false here, which is how ToString tells this shape from the other two.
      this.isSingle = false;
      this.start = start;
      this.row = row;
      this.column = column;
      this.length = length;
   }

   public override string ToString()
   {
      if (this.isSingle)
      {
         string text = StringLookup.Get(-1029557299);
         BufferConfig bufferConfig = this.config;
         // A null config appends nothing, so only the label remains.
         return text + ((bufferConfig != null) ? bufferConfig.ToString() : null);
      }
      // isSingle is checked before isFull; when both are false, the row, column and length form is
      // used.
      if (this.isFull)
      {
         return StringLookup.Get(-1029557482) + this.start.ToString() + StringLookup.Get(-1029557451) + this.top.ToString() + StringLookup.Get(-1029557471) + this.right.ToString() + StringLookup.Get(-1029557459) + this.bottom.ToString() + StringLookup.Get(-1029557417) + this.left.ToString();
      }
      return StringLookup.Get(-1029557439) + this.start.ToString() + StringLookup.Get(-1029557382) + this.row.ToString() + StringLookup.Get(-1029557404) + this.column.ToString() + StringLookup.Get(-1029557394) + this.length.ToString();
   }
}
