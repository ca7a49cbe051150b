/*
 * Holds pending items in a list that the constructor creates empty.
 */
using System.Collections.Generic;

internal sealed class PendingQueue
{
	private readonly List<PendingItem2> items;

	public PendingQueue()
	{
		items = new List<PendingItem2>();
	}
}
