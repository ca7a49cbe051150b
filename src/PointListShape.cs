/*
 * Point-based control whose public constructors pass an optional ColorFill and BrushBase to the
 * base. Each one rejects a null point array and then hands the points to SetPoints.
 */
using System;
using System.Collections.Generic;

internal sealed partial class PointListShape : ControlBase
{
	List<FloatPoint> points;

	public PointListShape(FloatPoint[] values)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640162));
		}
		SetPoints(values);
	}

	public PointListShape(ColorFill fill, FloatPoint[] values) : base(fill)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640181));
		}

		SetPoints(values);
	}

	public PointListShape(BrushBase node, FloatPoint[] values) : base(node)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640140));
		}
		SetPoints(values);
	}

	public PointListShape(ColorFill fill, BrushBase node, FloatPoint[] values) : base(fill, node)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640159));
		}
		SetPoints(values);
	}

	/// <summary>
	/// Assigns points a new empty list; the public constructors do not chain to this one.
	/// </summary>
	PointListShape() : base()
	{
		PointListShape self = this;
		self.points = new List<FloatPoint>();
	}

	/// <summary>
	/// Takes the given points as the control's points, in order.
	/// </summary>
	private void SetPoints(FloatPoint[] values)
	{
		points = new List<FloatPoint>(values);
	}
}
