/*
 * Holds a list, a fill rule and a matrix; the constructor hands rxz a new empty list and the
 * afim() matrix.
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
		rxz(new List<ow>());
		rxz(Matrix2D2.afim());
	}

	private void rxz(List<ow> value)
	{
		items = value;
	}

	private void rxz(Matrix2D2 value)
	{
		matrix = value;
	}
}
