/*
 * Stores a width and height. A negative height throws ArgumentOutOfRangeException before anything
 * is set; width is not checked.
 */
using System;

internal sealed partial class Spacing
{
	private float width;
	private float height;

	/// <summary>
	/// Initializes a new instance using the width and the height.
	/// </summary>
	public Spacing(float width, float height)
	{
		if (height < 0)
		{
			throw new ArgumentOutOfRangeException(StringLookup.Get(-1029648745), height, StringLookup.Get(-1029648450));
		}

		this.SetWidth(width);
		SetHeight(height);
	}

	internal void SetWidth(float value)
	{
		width = value;
	}

	internal void SetHeight(float value)
	{
		height = value;
	}
}
