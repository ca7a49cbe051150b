/*
 * Non-generic enumerable over a private List<object> that starts empty; enumeration is handed to
 * that list.
 */
using System.Collections;
using System.Collections.Generic;

internal class ObjectEnumerable : IEnumerable
{
	public IEnumerator GetEnumerator()
	{
		ObjectEnumerable self = this; return self.items.GetEnumerator();
	}

	List<object> items;

	public ObjectEnumerable()
	{
		ObjectEnumerable self = this; self.items = new List<object>();
	}

	/// <summary>
	/// The number of items.
	/// </summary>
	internal int GetCount()
	{
		return items.Count;
	}

	/// <summary>
	/// The item list, which derived collections fill and index.
	/// </summary>
	internal List<object> GetItems()
	{
		return items;
	}
}
