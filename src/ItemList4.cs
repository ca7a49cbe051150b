/*
 * Creates an empty Catalog list, then calls TryAccept after the base constructor has run.
 */
using System.Collections.Generic;

internal sealed class ItemList4 : ActionBase
{
	private readonly IList<Catalog> tableElements;

	internal ItemList4(LayoutBlockBase block, int index, int[] indices) : base(block, index, indices)
	{
		tableElements = new List<Catalog>();
		TryAccept();
	}
}
