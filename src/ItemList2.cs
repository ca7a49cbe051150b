/*
 * Keeps a list of Resources and enumerates it in list order through the list's own enumerator, so
 * changing the list during enumeration throws as List<T> does. The copy constructor builds a new
 * list from the other instance's items. Later adds or removes on either list do not affect the
 * other, though both still point to the same Resources objects.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed class ItemList2 : IEnumerable
{
	private List<Resources> items;

	private bool isLocked;

	private czh context;

	private bool isSorted;

	private int count;

	private ItemList2 parent;

	private bool isShared;

	private int index = -1;

	internal ItemList2()
	{
		items = new List<Resources>();
	}

	internal ItemList2(ItemList2 other)
	{
		items = new List<Resources>(other.items);
	}

	internal ItemList2(List<ItemList2> lists)
		: this()
	{
		foreach (ItemList2 item in lists)
		{
			_ = item;
		}
	}

	internal ItemList2(int[] values)
		: this()
	{
		int[] array = values;
		foreach (int num in array)
		{
			_ = num;
		}
	}

	internal ItemList2(float[] values)
		: this()
	{
		float[] array = values;
		foreach (float num in array)
		{
			_ = num;
		}
	}

	public ItemList2(double[] values)
		: this()
	{
		double[] array = values;
		foreach (double num in array)
		{
			_ = num;
		}
	}

	public IEnumerator GetEnumerator()
	{
		IEnumerator enumerator = items.GetEnumerator();
		return enumerator;
	}
}
