/*
 * Starts chart style state with an empty item list and an identity transform matrix.
 */
using System.Collections.Generic;

internal sealed partial class ChartStyles
{
	private List<ItemCollection3> items;

	private ChartLayout layout;

	private Matrix2D transform;

	public ChartStyles()
	{
		SetItems(new List<ItemCollection3>());
		SetTransform(Matrix2D.CreateIdentity());
	}

	internal void SetItems(List<ItemCollection3> value)
	{
		items = value;
	}

	internal void SetTransform(Matrix2D value)
	{
		transform = value;
	}
}
