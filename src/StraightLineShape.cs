/// <summary>
/// Holds two corner points, x1,y1 and x2,y2, in the order given without reordering them. The
/// constructors take either four coordinates or two FloatPoints, and two of them also pass a
/// ColorFill to the base.
/// </summary>
internal sealed class StraightLineShape : StrokedShapeBase
{
	float x1;
	float y1;
	float x2;
	float y2;

	public StraightLineShape(float x1, float y1, float x2, float y2)
	{
		this.x1 = x1;
		this.y1 = y1;
		this.x2 = x2;
		this.y2 = y2;
	}

	public StraightLineShape(ColorFill fill, float x, float y, float x1, float y1) : base(fill)
	{
		this.x1 = x;
		this.y1 = y;
		this.x2 = x1;
		this.y2 = y1;
	}

	public StraightLineShape(ColorFill fill, FloatPoint start, FloatPoint end) : base(fill)
	{
		this.x1 = start.GetX();
		this.y1 = start.GetY();
		this.x2 = end.GetX();
		this.y2 = end.GetY();
	}
}
