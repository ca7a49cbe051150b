/// <summary>
/// Wraps a color space. The controller is set only when that color space is an AnimationController,
/// and is null otherwise.
/// </summary>
internal sealed class WeightedSource : ColorSpaceValueBase
{
  private double[] weights;
  
  private AnimationController controller;
  
  public WeightedSource(ColorSpaceBase colorSpace) : base(colorSpace)
  {
    this.controller = colorSpace as AnimationController;
  }

  /// <summary>
  /// The colour's components in its colour space.
  /// </summary>
  internal double[] GetComponents()
  {
    return weights;
  }
}
