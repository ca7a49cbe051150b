/*
 * The outline (bookmark) tree of a document and of each outline item: its children in order, with
 * their previous and next links kept in step as items are added, inserted and removed.
 */
using System.Collections.Generic;

/// <summary>
/// The outline (bookmark) tree of a document: the root outline, and through NodeLink every item with
/// its children, kept in order with their previous and next links in step; parent in yie.
/// </summary>
internal class NativeBookmarkCollection : ColumnSpecBase
{
	/// <summary>
	/// The parent outline, null for the root.
	/// </summary>
	internal NativeBookmarkCollection yie;

	private readonly List<NodeLink> items = new List<NodeLink>();

	/// <summary>
	/// The number of child items.
	/// </summary>
	internal int ues()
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
	internal NodeLink ues(string title)
	{
		return ues(items.Count, title);
	}

	/// <summary>
	/// Inserts a new child item with the given title at index and links it between its neighbours.
	/// </summary>
	internal NodeLink ues(int index, string title)
	{
		NodeLink previous = index > 0 ? items[index - 1] : null;
		NodeLink next = index < items.Count ? items[index] : null;
		NodeLink item = new NodeLink(title, this, previous, next);
		items.Insert(index, item);
		if (previous != null)
		{
			previous.__n5f806661992172fd7decee58(item);
		}
		if (next != null)
		{
			next.__n17b847ddc9eddc7bc7443126(item);
		}
		return item;
	}

	/// <summary>
	/// Removes the child item at index and joins its neighbours.
	/// </summary>
	internal void amyp(int index)
	{
		NodeLink previous = index > 0 ? items[index - 1] : null;
		NodeLink next = index + 1 < items.Count ? items[index + 1] : null;
		items.RemoveAt(index);
		if (previous != null)
		{
			previous.__n5f806661992172fd7decee58(next);
		}
		if (next != null)
		{
			next.__n17b847ddc9eddc7bc7443126(previous);
		}
	}

	/// <summary>
	/// Removes the first child item with the given title; nothing happens when none has it.
	/// </summary>
	internal void amyq(string title)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].GetTitle() == title)
			{
				amyp(i);
				return;
			}
		}
	}
}
