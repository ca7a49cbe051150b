/// <summary>
/// Color-space-based layer whose opacity starts fully opaque at 1.
/// </summary>
internal sealed class FadeLayer : ColorSpaceValueBase
{
  private double opacity = 1;
  
  public FadeLayer(ColorSpaceBase colorSpace) : base(colorSpace)
  {
  }

  /// <summary>
  /// The opacity, 0..1.
  /// </summary>
  internal double GetOpacity()
  {
    return opacity;
  }
}
