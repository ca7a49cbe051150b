/// <summary>
/// Annotation editor. Its ratio starts as NaN, meaning unset, and its label and text start empty,
/// never null.
/// </summary>
internal sealed class Editor : AnnotationBase
{
  private double ratio = double.NaN;
  
  internal string Label = string.Empty;
  
  private ShapeLayer layer;
  
  private int index;
  
  private string text = string.Empty;
  
  private RectangleInset inset;
  
  private bool dirty;
}
