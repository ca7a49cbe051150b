/// <summary>
/// Immutable pair of BigNumber2 values.
/// </summary>
internal sealed class MapPair
{
  public readonly BigNumber2 Left;
  
  public readonly BigNumber2 Right;
  
  public MapPair(BigNumber2 left, BigNumber2 right)
  {
    this.Left = left;
    
    this.Right = right;
  }
}
