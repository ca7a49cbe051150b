/// <summary>
/// Holds integer edges.
/// </summary>
internal abstract class IntBoxBase
{
  public int Left;
  
  public int Top;
  
  public int Right;
  
  public int Bottom;
  
  /// <summary>
  /// All four edges at zero.
  /// </summary>
  protected IntBoxBase()
  {
  }

  public IntBoxBase(int left, int top, int right, int bottom)
  {
    this.Left = left;
    
    this.Top = top;
    
    this.Right = right;
    
    this.Bottom = bottom;
  }
  
  public override string ToString()
  {
    // Produces the four edges in the order Left, Top, Right, Bottom, with lookup strings as
    // separators.
    return StringLookup.sfz(-1029229505) + this.Left.ToString() + StringLookup.sfz(-1029673859) + this.Top.ToString() + StringLookup.sfz(-1029673879) + this.Right.ToString() + StringLookup.sfz(-1029674093) + this.Bottom.ToString();
  }
}
