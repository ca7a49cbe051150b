/*
 * The outline (bookmark) tree of a document and of each outline item: its children in order, with
 * their previous and next links kept in step as items are added, inserted and removed.
 */
using System.Collections.Generic;

/// <summary>
/// The outline (bookmark) tree of a document: the root outline, and through NodeLink every item with
/// its children, kept in order with their previous and next links in step; parent in parent.
/// </summary>
internal class NativeBookmarkCollection : ColumnSpecBase
{
	/// <summary>
	/// The parent outline, null for the root.
	/// </summary>
	internal NativeBookmarkCollection parent;

	private readonly List<NodeLink> items = new List<NodeLink>();

	/// <summary>
	/// The number of child items.
	/// </summary>
	internal int GetCount()
	{
		return items.Count;
	}

	internal NodeLink this[int index]
	{
		get
		{
			return items[index];
		}
	}

	/// <summary>
	/// Appends a new child item with the given title.
	/// </summary>
	internal NodeLink Add(string title)
	{
		return Insert(items.Count, title);
	}

	/// <summary>
	/// Inserts a new child item with the given title at index and links it between its neighbours.
	/// </summary>
	internal NodeLink Insert(int index, string title)
	{
		NodeLink previous = index > 0 ? items[index - 1] : null;
		NodeLink next = index < items.Count ? items[index] : null;
		NodeLink item = new NodeLink(title, this, previous, next);
		items.Insert(index, item);
		if (previous != null)
		{
			previous.SetNext(item);
		}
		if (next != null)
		{
			next.SetPrevious(item);
		}
		return item;
	}

	/// <summary>
	/// Removes the child item at index and joins its neighbours.
	/// </summary>
	internal void RemoveAt(int index)
	{
		NodeLink previous = index > 0 ? items[index - 1] : null;
		NodeLink next = index + 1 < items.Count ? items[index + 1] : null;
		items.RemoveAt(index);
		if (previous != null)
		{
			previous.SetNext(next);
		}
		if (next != null)
		{
			next.SetPrevious(previous);
		}
	}

	/// <summary>
	/// Removes the first child item with the given title; nothing happens when none has it.
	/// </summary>
	internal void Remove(string title)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].GetTitle() == title)
			{
				RemoveAt(i);
				return;
			}
		}
	}
}
