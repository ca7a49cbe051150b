/// <summary>
/// Vector shapes to draw. Each shape stores its geometry as read-only floats and passes its export
/// options and a name to the shared Renderer base. Circle, polyline, rounded-rectangle and Bézier
/// shapes get their name from StringLookup.sfz, while line, arc and quad shapes pass null. A
/// Renderer has two Render overloads: one returns a Rect for a given scale, and the other draws
/// through a text layout engine, fill and layout node at that scale.
/// </summary>
internal static class ShapeRenderers
{
  internal abstract class Renderer : Frame2
  {
    /// <summary>
    /// Options and name are set once by the constructor and never reassigned.
    /// </summary>
    private readonly PdfExportOptions options;
    private readonly string name;
    
    public abstract Rect Render(float scale);
    
    public abstract void Render(TextLayoutEngine2 engine, ColorFill fill, LayoutNode node, float scale);
    
    protected Renderer(PdfExportOptions options, string name)
    {
      this.options = options;
      
      this.name = name;
    }
  }
  
  internal sealed class CircleShape : ShapeRenderers.Renderer
  {
    /// <summary>
    /// Ellipse centre with separate x and y radii; startAngle and sweepAngle are stored exactly as
    /// given.
    /// </summary>
    private readonly float centerX;
    private readonly float centerY;
    private readonly float radiusX;
    private readonly float radiusY;
    private readonly float startAngle;
    private readonly float sweepAngle;
    
    internal CircleShape(float centerX, float centerY, float radiusX, float radiusY, float startAngle, float sweepAngle, PdfExportOptions options) : base(options, StringLookup.sfz(-1029301728))
    {
      this.centerX = centerX;
      
      this.centerY = centerY;
      
      this.radiusX = radiusX;
      
      this.radiusY = radiusY;
      
      this.startAngle = startAngle;
      
      this.sweepAngle = sweepAngle;
    }
  }
  
  internal sealed class PolylineShape : ShapeRenderers.Renderer
  {
    /// <summary>
    /// The caller's array is stored as is, so later changes the caller makes to it are visible
    /// through this shape.
    /// </summary>
    private readonly FloatPoint[] points;
    
    internal PolylineShape(FloatPoint[] points, PdfExportOptions options) : base(options, StringLookup.sfz(-1029301739))
    {
      this.points = points;
    }
  }
  
  internal sealed class LineShape : ShapeRenderers.Renderer
  {
    /// <summary>
    /// The two end points, (x1, y1) and (x2, y2).
    /// </summary>
    private readonly float x1;
    private readonly float y1;
    private readonly float x2;
    private readonly float y2;
    
    internal LineShape(float x1, float y1, float x2, float y2, PdfExportOptions options) : base(options, null)
    {
      this.x1 = x1;
      
      this.y1 = y1;
      
      this.x2 = x2;
      
      this.y2 = y2;
    }
  }
  
  internal sealed class RoundedRect : ShapeRenderers.Renderer
  {
    /// <summary>
    /// Rectangle origin and size, with separate corner radii along x and y.
    /// </summary>
    private readonly float x;
    private readonly float y;
    private readonly float width;
    private readonly float height;
    private readonly float radiusX;
    private readonly float radiusY;
    
    internal RoundedRect(float x, float y, float width, float height, float radiusX, float radiusY, PdfExportOptions options) : base(options, StringLookup.sfz(-1029301584))
    {
      this.x = x;
      
      this.y = y;
      
      this.width = width;
      
      this.height = height;
      
      this.radiusX = radiusX;
      
      this.radiusY = radiusY;
    }
  }
  
  internal sealed class ArcShape : ShapeRenderers.Renderer
  {
    /// <summary>
    /// Stored as origin plus width and height.
    /// </summary>
    private readonly float x;
    private readonly float y;
    private readonly float width;
    private readonly float height;
    
    internal ArcShape(float x, float y, float width, float height, PdfExportOptions options) : base(options, null)
    {
      this.x = x;
      
      this.y = y;
      
      this.width = width;
      
      this.height = height;
    }
  }
  
  internal sealed class QuadShape : ShapeRenderers.Renderer
  {
    private readonly float x;
    private readonly float y;
    private readonly float width;
    private readonly float height;
    
    internal QuadShape(float x, float y, float width, float height, PdfExportOptions options) : base(options, null)
    {
      this.x = x;
      
      this.y = y;
      
      this.width = width;
      
      this.height = height;
    }
  }
  
  internal sealed class BezierShape : ShapeRenderers.Renderer
  {
    /// <summary>
    /// The four Bézier points in order: start, first control, second control, end.
    /// </summary>
    private readonly float x1;
    private readonly float y1;
    private readonly float x2;
    private readonly float y2;
    private readonly float x3;
    private readonly float y3;
    private readonly float x4;
    private readonly float y4;
    
    internal BezierShape(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, PdfExportOptions options) : base(options, StringLookup.sfz(-1029301565))
    {
      this.x1 = x1;
      
      this.y1 = y1;
      
      this.x2 = x2;
      
      this.y2 = y2;
      
      this.x3 = x3;
      
      this.y3 = y3;
      
      this.x4 = x4;
      
      this.y4 = y4;
    }
  }
}
