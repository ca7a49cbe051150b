/*
 * A size with double width (X) and height (Y), as made from the absolute values of a vector's
 * components.
 */

/// <summary>
/// A size with double width and height.
/// </summary>
internal struct AbsoluteVector2D
{
	/// <summary>
	/// The width.
	/// </summary>
	internal double X;

	/// <summary>
	/// The height.
	/// </summary>
	internal double Y;

	public AbsoluteVector2D(double x, double y)
	{
		X = x;
		Y = y;
	}

	public double GetX()
	{
		return X;
	}

	public double GetY()
	{
		return Y;
	}

	/// <summary>
	/// Whether this is the empty size, marked by a negative width (a size made from absolute
	/// values never is).
	/// </summary>
	public bool IsEmpty()
	{
		return X < 0.0;
	}
}
