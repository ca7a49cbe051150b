/*
 * The vector shapes: each gives its bounds at a scale and draws itself through a
 * ContentGraphics as a content-stream path (coordinates with y down, multiplied by the scale),
 * stroked with the pen (ColorFill: colour and width) and filled with the brush (BrushBase: the
 * colour of a solid brush) where there is one.
 */
using System;
using System.Text;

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
    
    public abstract void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale);
    
    protected Renderer(PdfExportOptions options, string name)
    {
      this.options = options;
      
      this.name = name;
    }

    /// <summary>
    /// Draws the path at the scale: stroked with the pen's colour and width when there is a pen,
    /// filled when the brush paints over the shape's bounds (in its colour for a solid brush).
    /// </summary>
    protected void Paint(ContentGraphics engine, ColorFill fill, BrushBase node, float scale, string path)
    {
      Rect bounds = Render(scale);
      bool filled = node != null && node.Layout(null, bounds, null, false, ColorSpace.RGB);
      StringBuilder ops = new StringBuilder(ImageRenderer.Numbers(scale, 0, 0, scale, 0, 0)).Append(" cm\n");
      if (fill != null)
      {
        ops.Append(ImageRenderer.Rgb(fill.GetColor())).Append(" RG ").Append(WriterState.Number(fill.GetWidth())).Append(" w\n");
      }
      if (filled)
      {
        node.Arrange(bounds);
        if (node is SolidColorBrush)
        {
          ops.Append(ImageRenderer.Rgb(((SolidColorBrush)node).GetColor())).Append(" rg\n");
        }
      }
      engine.AppendContent(ops.Append(path).Append(fill != null ? (filled ? "B" : "S") : filled ? "f" : "n").Append('\n').ToString());
    }

    /// <summary>
    /// The box around the (x, y) pairs, multiplied by the scale.
    /// </summary>
    protected static Rect Bounds(float scale, params float[] xy)
    {
      float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
      for (int i = 0; i + 1 < xy.Length; i += 2)
      {
        left = Math.Min(left, xy[i]);
        right = Math.Max(right, xy[i]);
        top = Math.Min(top, xy[i + 1]);
        bottom = Math.Max(bottom, xy[i + 1]);
      }
      return xy.Length < 2 ? Rect.Empty : new Rect(left * scale, top * scale, (right - left) * scale, (bottom - top) * scale);
    }

    /// <summary>
    /// An elliptical arc from startAngle over sweepAngle degrees (clockwise with y down) as cubic
    /// Bézier curves of at most 90 degrees, starting with a move to its first point or a line to it.
    /// </summary>
    protected static string Arc(float centerX, float centerY, float radiusX, float radiusY, float startAngle, float sweepAngle, bool move)
    {
      int count = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweepAngle) / 90f));
      double step = sweepAngle / count * Math.PI / 180, angle = startAngle * Math.PI / 180, k = 4.0 / 3 * Math.Tan(step / 4);
      StringBuilder path = new StringBuilder(ImageRenderer.Numbers(centerX + radiusX * (float)Math.Cos(angle), centerY + radiusY * (float)Math.Sin(angle))).Append(move ? " m\n" : " l\n");
      for (int i = 0; i < count; i++, angle += step)
      {
        double cos1 = Math.Cos(angle), sin1 = Math.Sin(angle), cos2 = Math.Cos(angle + step), sin2 = Math.Sin(angle + step);
        path.Append(ImageRenderer.Numbers(
          (float)(centerX + radiusX * (cos1 - k * sin1)), (float)(centerY + radiusY * (sin1 + k * cos1)),
          (float)(centerX + radiusX * (cos2 + k * sin2)), (float)(centerY + radiusY * (sin2 - k * cos2)),
          (float)(centerX + radiusX * cos2), (float)(centerY + radiusY * sin2))).Append(" c\n");
      }
      return path.ToString();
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

    public override Rect Render(float scale)
    {
      return Bounds(scale, centerX - radiusX, centerY - radiusY, centerX + radiusX, centerY + radiusY);
    }

    /// <summary>
    /// The arc; a sweep of a full turn or more is the closed ellipse.
    /// </summary>
    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      Paint(engine, fill, node, scale, Arc(centerX, centerY, radiusX, radiusY, startAngle, sweepAngle, true) + (Math.Abs(sweepAngle) >= 360f ? "h\n" : ""));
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

    public override Rect Render(float scale)
    {
      return Bounds(scale, Coordinates());
    }

    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      StringBuilder path = new StringBuilder();
      for (int i = 0; i < points.Length; i++)
      {
        path.Append(ImageRenderer.Numbers(points[i].GetX(), points[i].GetY())).Append(i == 0 ? " m\n" : " l\n");
      }
      Paint(engine, fill, node, scale, path.ToString());
    }

    private float[] Coordinates()
    {
      float[] xy = new float[points.Length * 2];
      for (int i = 0; i < points.Length; i++)
      {
        xy[2 * i] = points[i].GetX();
        xy[2 * i + 1] = points[i].GetY();
      }
      return xy;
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

    public override Rect Render(float scale)
    {
      return Bounds(scale, x1, y1, x2, y2);
    }

    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      Paint(engine, fill, node, scale, ImageRenderer.Numbers(x1, y1) + " m\n" + ImageRenderer.Numbers(x2, y2) + " l\n");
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

    public override Rect Render(float scale)
    {
      return Bounds(scale, x, y, x + width, y + height);
    }

    /// <summary>
    /// The four corners as quarter ellipses joined by the straight sides.
    /// </summary>
    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      Paint(engine, fill, node, scale, Arc(x + width - radiusX, y + radiusY, radiusX, radiusY, 270f, 90f, true) + Arc(x + width - radiusX, y + height - radiusY, radiusX, radiusY, 0f, 90f, false)
        + Arc(x + radiusX, y + height - radiusY, radiusX, radiusY, 90f, 90f, false) + Arc(x + radiusX, y + radiusY, radiusX, radiusY, 180f, 90f, false) + "h\n");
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

    public override Rect Render(float scale)
    {
      return Bounds(scale, x, y, x + width, y + height);
    }

    /// <summary>
    /// The ellipse the box bounds, as four quarter arcs.
    /// </summary>
    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      Paint(engine, fill, node, scale, Arc(x + width / 2, y + height / 2, width / 2, height / 2, 0f, 360f, true) + "h\n");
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

    public override Rect Render(float scale)
    {
      return Bounds(scale, x, y, x + width, y + height);
    }

    /// <summary>
    /// The rectangle.
    /// </summary>
    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      Paint(engine, fill, node, scale, ImageRenderer.Numbers(x, y, width, height) + " re\n");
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

    /// <summary>
    /// The box of the four points, which holds the curve.
    /// </summary>
    public override Rect Render(float scale)
    {
      return Bounds(scale, x1, y1, x2, y2, x3, y3, x4, y4);
    }

    public override void Render(ContentGraphics engine, ColorFill fill, BrushBase node, float scale)
    {
      Paint(engine, fill, node, scale, ImageRenderer.Numbers(x1, y1) + " m\n" + ImageRenderer.Numbers(x2, y2, x3, y3, x4, y4) + " c\n");
    }
  }
}
