/*
 * The PDF array: an ordered list of PDF values.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The PDF array: an ordered list of PDF values.
/// </summary>
internal sealed class ValueList : NodeValue, IEnumerable<NodeValue>
{
	private List<NodeValue> items = new List<NodeValue>();

	internal ValueList()
	{
	}

	/// <summary>
	/// An array of integer numbers.
	/// </summary>
	internal ValueList(int[] values)
	{
		foreach (int value in values)
		{
			items.Add(new NumericValue(value));
		}
	}

	/// <summary>
	/// An array of real numbers.
	/// </summary>
	internal ValueList(float[] values)
	{
		foreach (float value in values)
		{
			items.Add(new NumericValue(value));
		}
	}

	internal NodeValue this[int index]
	{
		get { return items[index]; }
		set { items[index] = value; }
	}

	/// <summary>
	/// The number of items.
	/// </summary>
	internal int Count()
	{
		return items.Count;
	}

	/// <summary>
	/// Appends an item.
	/// </summary>
	internal void Add(NodeValue value)
	{
		items.Add(value);
	}

	/// <summary>
	/// Inserts an item at the index.
	/// </summary>
	internal void Insert(int index, NodeValue value)
	{
		items.Insert(index, value);
	}

	/// <summary>
	/// Removes the item at the index.
	/// </summary>
	internal void RemoveAt(int index)
	{
		items.RemoveAt(index);
	}

	/// <summary>
	/// The items themselves (changes show in the array).
	/// </summary>
	internal List<NodeValue> GetItems()
	{
		return items;
	}

	internal int GetCount()
	{
		return items.Count;
	}

	internal int Size()
	{
		return items.Count;
	}

	/// <summary>
	/// The PDF rectangle array [left bottom right top] of the rectangle: x, y, x + width,
	/// y + height.
	/// </summary>
	internal static ValueList FromRect(Rect rect)
	{
		return new ValueList(new float[] { rect.GetX(), rect.GetY(), rect.GetX() + rect.GetWidth(), rect.GetY() + rect.GetHeight() });
	}

	/// <summary>
	/// The rectangle of a PDF rectangle array, corners in either order; items that are not
	/// numbers count as 0.
	/// </summary>
	internal Rect ToRect()
	{
		float[] corners = new float[4];
		for (int i = 0; i < 4 && i < items.Count; i++)
		{
			NumericValue number = items[i] as NumericValue;
			corners[i] = number != null ? number.ToSingle() : 0f;
		}
		return Rect.FromEdges(System.Math.Min(corners[0], corners[2]), System.Math.Min(corners[1], corners[3]), System.Math.Max(corners[0], corners[2]), System.Math.Max(corners[1], corners[3]));
	}

	public IEnumerator<NodeValue> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return items.GetEnumerator();
	}

	/// <summary>
	/// Removes all items.
	/// </summary>
	internal void Clear()
	{
		items.Clear();
	}
}
