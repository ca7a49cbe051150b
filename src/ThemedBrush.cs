/*
 * A layout node that pairs an editable path with a text run collection, an origin and a SkiaSharp
 * paint.
 */
using SkiaSharp;

#region ThemedBrush
internal sealed class ThemedBrush : LayoutNode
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
}
#endregion ThemedBrush
