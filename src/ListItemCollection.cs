/*
 * ListItemCollection: the widgets of a combo box field, in the order of its kids array.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The ListItem widgets of a LoadedComboBoxField.
/// </summary>
internal sealed class ListItemCollection : IEnumerable<ListItem>
{
	private readonly List<ListItem> items = new List<ListItem>();

	internal void Add(ListItem item)
	{
		items.Add(item);
	}

	public IEnumerator<ListItem> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
