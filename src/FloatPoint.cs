/*
 * A point with float coordinates.
 */

/// <summary>
/// A point with float coordinates.
/// </summary>
internal struct FloatPoint
{
	private float x;
	private float y;
	public static readonly FloatPoint Origin = default(FloatPoint);
	public static readonly FloatPoint Empty = default(FloatPoint);

	public FloatPoint(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public float GetX()
	{
		return x;
	}

	public float GetY()
	{
		return y;
	}
}
