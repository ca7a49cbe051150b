/// <summary>
/// Base view with integer size, depth and margin.
/// </summary>
internal abstract class ViewBase : aew
{
  protected internal int Width;
  
  protected internal int Height;
  
  protected internal int Depth;
  
  protected internal int Margin;
  
  /// <summary>
  /// Each view gets its own trace and lookup table.
  /// </summary>
  protected internal cpt Trace = new cpt();
  
  private LookupTable3 lookup = new LookupTable3();
  
  public ViewBase(SourceContext context) : base(context)
  {
  }
}
