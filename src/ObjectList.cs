/*
 * Mutable list of objects that passes every IList operation to an inner List<object>. Indexing,
 * search, insert and removal therefore behave exactly like List<object>, including its exceptions
 * for out-of-range indexes. The constructors produce an empty list, a list pre-filled with a given
 * number of nulls, or a copy of an array. ToString joins the items with single spaces and wraps
 * them between a looked-up prefix and a closing bracket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

internal sealed class ObjectList : dgi, IList<object>, ICollection<object>, IEnumerable<object>, IEnumerable
{
	/// <summary>
	/// <b>Initializes a new instance of the ObjectList class.</b>
	/// </summary>
	public ObjectList()
	{
		items = new List<object>();
	}

	/// <summary>
	/// <b>Initializes a new instance of the ObjectList class.</b>
	/// </summary>
	public ObjectList(int count)
	{
		// The capacity only reserves space; the loop then adds count nulls so the indexer can set
		// any position below count right away. For a count of 3 the list is [null, null, null].
		items = new List<object>(count);
		for (int i = 0; i < count; i++)
		{
			items.Add(null);
		}
	}

	/// <summary>
	/// <b>Initializes a new instance of the ObjectList class.</b>
	/// </summary>
	public ObjectList(object[] values)
	{
		// Copies the array's elements, so later changes to the array do not reach the list.
		items = new List<object>(values);
	}

	public object this[int index]
	{
		get
		{
			return items[index];
		}
		set
		{
			items[index] = value;
		}
	}

	public int Count
	{
		get
		{
			return items.Count;
		}
	}

	/// <summary>
	/// <b>Returns true if this list is read-only</b>
	/// </summary>
	public bool IsReadOnly
	{
		// Always false; every mutating call goes straight to the inner list.
		get
		{
			return false;
		}
	}

	public int IndexOf(object item)
	{
		return items.IndexOf(item);
	}

	public void Insert(int index, object value)
	{
		items.Insert(index, value);
	}

	public void RemoveAt(int index)
	{
		items.RemoveAt(index);
	}

	public void Add(object item)
	{
		items.Add(item);
	}

	/// <summary>
	/// <b>Clear this collection</b>
	/// </summary>
	public void Clear()
	{
		items.Clear();
	}

	public bool Contains(object item)
	{
		return items.Contains(item);
	}

	public void CopyTo(object[] destination, int index)
	{
		items.CopyTo(destination, index);
	}

	public bool Remove(object item)
	{
		return items.Remove(item);
	}

	public IEnumerator<object> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	public override string ToString()
	{
		object value = null;
		StringBuilder stringBuilder = new StringBuilder();
		foreach (object item in items)
		{
			value = item;
			stringBuilder.Append(' ');
			stringBuilder.Append(value);
		}
		// Drops the leading space added before the first item. For items 1 and 2 the builder holds
		// " 1 2", becomes "1 2", gets "]" appended and the prefix inserted at the start. An empty
		// list yields just the prefix followed by "]".
		if (stringBuilder.Length > 0)
		{
			stringBuilder.Remove(0, 1);
		}
		stringBuilder.Append(']');
		stringBuilder.Insert(0, StringLookup.sfz(-1029434824));
		return stringBuilder.ToString();
	}

	private readonly List<object> items;
}
