/*
 * A layout node that pairs an editable path with a text run collection, an origin and a SkiaSharp
 * paint.
 */
using SkiaSharp;

#region ThemedBrush
internal sealed class ThemedBrush : BrushBase
{
	#region private variables
	private TextRunCollection runs;

	private FloatPoint origin;

	private EditablePath path;

	private SKPaint paint;
	#endregion private variables

	#region ctors
	internal ThemedBrush(EditablePath sourcePath)
	{
		path = sourcePath;
		runs = new TextRunCollection();
		origin = FloatPoint.Empty;
		paint =
            new SKPaint();
		// The paint starts in NodeKey's default colour, copied channel by channel into an SKColor;
		// GetDefaultColor is called once for each of the four channels.
		paint.Color = new SKColor(NodeKey.GetDefaultColor().GetRed(), NodeKey.GetDefaultColor().GetGreen(), NodeKey.GetDefaultColor().GetBlue(), NodeKey.GetDefaultColor().GetAlpha());
		paint.IsAntialias = true;
	}
	#endregion ctors

	/// <summary>
	/// Whether the brush changes the fill its parent brush set: false only under this very brush.
	/// </summary>
	internal override bool Layout(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace)
	{
		return !object.ReferenceEquals(parent, this);
	}

	internal override bool LayoutWithFlags(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether, bool isLast)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithBreak(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithOptions(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	/// <summary>
	/// A brush placed over an area with no origin of its own takes the centre of the area.
	/// </summary>
	internal override void Arrange(object area)
	{
		if (origin.Equals(FloatPoint.Empty) && area is Rect rect)
		{
			origin = new FloatPoint(rect.GetLeft() + rect.GetWidth() / 2f, rect.GetTop() + rect.GetHeight() / 2f);
		}
	}

	/// <summary>
	/// A copy over the same path, with the same origin and colour.
	/// </summary>
	public override BrushBase Clone()
	{
		ThemedBrush copy = new ThemedBrush(path);
		copy.origin = origin;
		copy.runs = runs;
		copy.paint.Color = paint.Color;
		return copy;
	}
}
#endregion ThemedBrush
