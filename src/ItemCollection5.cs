/*
 * Point-based control whose public constructors pass an optional ColorFill and LayoutNode to the
 * base. Each one rejects a null point array and then hands the points to acsa.
 */
using System;
using System.Collections.Generic;

internal sealed partial class ItemCollection5 : ControlBase
{
	List<FloatPoint> points;

	public ItemCollection5(FloatPoint[] values)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640162));
		}
		acsa(values);
	}

	public ItemCollection5(ColorFill fill, FloatPoint[] values) : base(fill)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640181));
		}

		acsa(values);
	}

	public ItemCollection5(LayoutNode node, FloatPoint[] values) : base(node)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640140));
		}
		acsa(values);
	}

	public ItemCollection5(ColorFill fill, LayoutNode node, FloatPoint[] values) : base(fill, node)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029640159));
		}
		acsa(values);
	}

	/// <summary>
	/// Assigns points a new empty list; the public constructors do not chain to this one.
	/// </summary>
	ItemCollection5() : base()
	{
		ItemCollection5 self = this;
		self.points = new List<FloatPoint>();
	}

	/// <summary>
	/// Takes the given points as the control's points, in order.
	/// </summary>
	private void acsa(FloatPoint[] values)
	{
		points = new List<FloatPoint>(values);
	}
}
