/*
 * Four edge widths (left, top, right, bottom) used as padding and margins.
 */

/// <summary>
/// Four edge widths used as padding and margins.
/// </summary>
internal sealed class Thickness
{
	private float left;
	private float top;
	private float right;
	private float bottom;

	internal Thickness(float left, float top, float right, float bottom)
	{
		this.left = left;
		this.top = top;
		this.right = right;
		this.bottom = bottom;
	}

	internal void SetLeft(float value)
	{
		left = value;
	}

	internal void SetRight(float value)
	{
		right = value;
	}
}
