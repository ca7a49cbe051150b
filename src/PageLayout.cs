/// <summary>
/// Declares two private data holders: ShapeSettings, with position, size, scale, opacity, rotation,
/// visibility, stacking order, a margin and a tint that starts from ColorValue.CreateEmpty(), and a Padding
/// struct with four float edges.
/// </summary>
internal static class PageLayout
{
  private sealed class ShapeSettings
  {
    public string Name;
    public double X;
    public double Y;
    public double Width;
    public double Height;
    public double Scale;
    public double Opacity;
    public double Rotation;
    public bool IsVisible;
    public int ZIndex;
    /// <summary>
    /// Padding is a struct, so assigning Margin copies the four edges rather than sharing them.
    /// </summary>
    public PageLayout.Padding Margin;
    public ColorValue Tint = ColorValue.CreateEmpty();
  }

  private struct Padding
  {
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
  }
}
