/*
 * SourceList: a growable list of objects enumerated by SourceEnumerator, which follows the list's
 * current count.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed class SourceList : IEnumerable
{
	private readonly List<object> items = new List<object>();

	internal object this[int index]
	{
		get { return items[index]; }
	}

	internal int GetCount()
	{
		return items.Count;
	}

	public IEnumerator GetEnumerator()
	{
		return new SourceEnumerator(this);
	}
}
