/*
 * Pairs a non-null dlq image with a position and with horizontal and vertical scales; all three
 * constructors reject null with ArgumentNullException.
 */
using System;

internal sealed partial class ScaledSource
{
	private dlq source;

	private FloatPoint location = FloatPoint.Empty;

	private float scaleX = 1f;

	private float scaleY = 1f;

	public ScaledSource(dlq image, FloatPoint position)
	{
		if (image == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029565558));
		}
		// Both scales are left at their default of 1.
		source = image;
		location = position;
	}

	public ScaledSource(dlq image, FloatPoint position, float horizontalScale, float verticalScale)
	{
		if (image == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029565513));
		}
		source = image;
		location = position;
		scaleX = horizontalScale;
		scaleY = verticalScale;
	}

	public ScaledSource(ScaledSource other)
	{
		if (other == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029565536));
		}
		// Copies through the other instance's accessor methods rather than through its fields.
		source = other.GetImage();
		location = other.GetPosition();
		scaleX = other.GetScaleX();
		scaleY = other.GetScaleY();
	}

	internal dlq GetImage()
	{
		return source;
	}

	internal FloatPoint GetPosition()
	{
		return location;
	}

	internal float GetScaleX()
	{
		return scaleX;
	}

	internal float GetScaleY()
	{
		return scaleY;
	}
}
