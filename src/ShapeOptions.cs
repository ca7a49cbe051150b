/// <summary>
/// Base for option sets: integer bounds, counts and modes, a scale factor and two ratios, each
/// defaulting to 1, plus the source LayoutBox. Subclasses must implement Kind to accept a value.
/// </summary>
internal abstract class ShapeOptions
{
  public int Left;
  
  public int Top;
  
  public int Bottom;
  
  public int Right;
  
  public int Depth;
  
  public int Stride;
  
  public int Gap;
  
  public int Offset;
  
  public int Mode;
  
  public int Count;
  
  public int Limit;
  
  public abstract void Kind(object value);
  
  public float Scale = 1f;
  
  public double Ratio = 1;
  
  public double Factor = 1;
  
  internal LayoutBox Source;
  
  protected ShapeOptions()
  {
  }
}
