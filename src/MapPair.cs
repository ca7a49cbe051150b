/// <summary>
/// Immutable pair of ArbitraryPrecisionInteger values.
/// </summary>
internal sealed class MapPair
{
  public readonly ArbitraryPrecisionInteger Left;
  
  public readonly ArbitraryPrecisionInteger Right;
  
  public MapPair(ArbitraryPrecisionInteger left, ArbitraryPrecisionInteger right)
  {
    this.Left = left;
    
    this.Right = right;
  }
}
