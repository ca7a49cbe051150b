/// <summary>
/// Pairs an integer index with a Rect; both are fixed at construction.
/// </summary>
internal sealed class IndexedSource
{
  private readonly int index;
  
  private readonly Rect bounds;
  
  internal IndexedSource(int index, Rect bounds)
  {
    this.index = index;
    
    this.bounds = bounds;
  }
}
