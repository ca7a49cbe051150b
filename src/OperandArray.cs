/*
 * A read-write list of objects that also derives from NamedResourceTable. Every IList member hands
 * straight through to one private List<object>, so indexing, ordering and exceptions behave as
 * List<T> does. ToString joins the entries with single spaces, closes them with ']' and puts a
 * looked-up string in front.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class OperandArray : NamedResourceTable, IList<object>, ICollection<object>, IEnumerable<object>, IEnumerable
{
	// Implementation of IList
	readonly List<object> items;

	public OperandArray()
	{
		items = new List<object>();
	}

	/// <summary>
	/// Fills count null slots so the indexer can assign positions 0 to count-1 at once; a negative
	/// count makes the List constructor throw.
	/// </summary>
	public OperandArray(int count)
	{
		items = new List<object>(count);
		for (int i = 0; i < count; i++)
		{
			items.Add(null);
		}
	}

	public OperandArray(object[] values)
	{
		// The List constructor copies the array's elements, so later changes to the array do not
		// reach this list.
		items = new List<object>(values);
	}

	public object this[int index]
	{
		get { OperandArray self = this; return self.items[index]; }
		set { OperandArray self = this; self.items[index] = value; }
	}

	public int Count
	{
		get { OperandArray self = this; return self.items.Count; }
	}

	public bool IsReadOnly
	{
		get { return false; }
	}

	public int IndexOf(object item)
	{
		OperandArray self = this; return self.items.IndexOf(item);
	}

	public void Insert(int index, object item)
	{
		OperandArray self = this; self.items.Insert(index, item);
	}

	public void RemoveAt(int index)
	{
		OperandArray self = this; self.items.RemoveAt(index);
	}

	public void Add(object item)
	{
		OperandArray self = this; self.items.Add(item);
	}

	public void Clear()
	{
		OperandArray self = this; self.items.Clear();
	}

	public bool Contains(object item)
	{
		OperandArray self = this; return self.items.Contains(item);
	}

	public void CopyTo(object[] array, int arrayIndex)
	{
		OperandArray self = this; self.items.CopyTo(array, arrayIndex);
	}

	public bool Remove(object item)
	{
		OperandArray self = this; return self.items.Remove(item);
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return items.GetEnumerator();
	}

	public IEnumerator<object> GetEnumerator()
	{
		OperandArray self = this; return self.items.GetEnumerator();
	}

	public override string ToString()
	{
		object current;
		var builder = new System.Text.StringBuilder();
		foreach (object entry in items)
		{
			builder.Append(' ');
			current = entry;
			builder.Append(current);
		}
		// Drops the space added before the first entry. For entries 1 and 2 the builder goes from
		// " 1 2" to "1 2" and then to "1 2]". An empty list yields only the prefix and ']'.
		if (builder.Length > 0)
		{
			builder.Remove(0, 1);
		}
		builder.Append(']');
		builder.Insert(0, StringLookup.sfz(-1029434824));
		return builder.ToString();
	}


}
