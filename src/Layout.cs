/*
 * Holds a list, a fill rule and a matrix; the constructor hands SetItems a new empty list and SetMatrix the
 * Identity() matrix.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class Layout
{
	private List<ow> items;

	private FillRule fillRule;

	private Matrix2D2 matrix;

	public Layout()
	{
		SetItems(new List<ow>());
		SetMatrix(Matrix2D2.Identity());
	}

	private void SetItems(List<ow> value)
	{
		items = value;
	}

	private void SetMatrix(Matrix2D2 value)
	{
		matrix = value;
	}
}
