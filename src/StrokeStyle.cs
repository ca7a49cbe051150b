/*
 * Stroke settings read through a ReaderBase source: a version starting at 1, a line width and a
 * dash count.
 */
using SkiaSharp;

#region StrokeStyle
internal sealed class StrokeStyle : ReaderBase
{
	#region private variables
	private int version = 1;

	private float lineWidth;

	private ushort dashCount;
	#endregion private variables

	#region ctors
	public StrokeStyle(ReaderSource source)
		: base(source)
	{
	}
	#endregion ctors
}
#endregion StrokeStyle
