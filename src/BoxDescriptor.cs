/// <summary>
/// Describes a box by a kind code, left/top and right/bottom coordinates, and a nesting level.
/// </summary>
internal sealed class BoxDescriptor
{
   public int kind;
   public int left;
   public int top;
   public int right;
   public int bottom;
   public int level;

   public BoxDescriptor(int kind, int left, int top, int right, int bottom, int level)
   {
      this.kind = kind;
      this.left = left;
      this.top = top;
      this.right = right;
      this.bottom = bottom;
      this.level = level;
   }

   public override string ToString()
   {
      string text = StringLookup.Get(-1029568028);
      // Kinds 0, 1 and 2 each add their own label, 3 and 4 share one label, and any other kind
      // adds no label.
      switch (this.kind)
      {
         case 0:
            text += StringLookup.Get(-1029568237);
            break;
         case 1:
            text += StringLookup.Get(-1029568255);
            break;
         case 2:
            text += StringLookup.Get(-1029568243);
            break;
         case 3:
         case 4:
            text += StringLookup.Get(-1029568195);
            break;
      }
      // Both corners are written the same way: a lead text, the two numbers joined by one shared
      // text, and one shared closing text. The level comes last.
      text = text + StringLookup.Get(-1029568212) + this.left.ToString() + StringLookup.Get(-1029433936) + this.top.ToString() + StringLookup.Get(-1029355831);
      text = text + StringLookup.Get(-1029568166) + this.right.ToString() + StringLookup.Get(-1029433936) + this.bottom.ToString() + StringLookup.Get(-1029355831);
      return text + StringLookup.Get(-1029568183) + this.level.ToString();
   }
}
