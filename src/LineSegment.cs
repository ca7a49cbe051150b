/// <summary>
/// A straight segment from Start to End with a stroke width, plus an optional color and text style
/// that stay unset after construction.
/// </summary>
internal sealed class LineSegment : LayoutShapeBase
{
	public LineSegment(FloatPoint start, FloatPoint end, float width)
	{
		this.Start = start;
		this.End = end;
		this.width = width;
	}

	internal FloatPoint Start;

	internal FloatPoint End;

	private float width;

	private ColorValue color;

	internal TextElement Style;
}
