/*
 * ListBoxWidgetCollection: the widgets of a list box field, in the order of its kids array.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The ListBoxWidgetItem widgets of a ChoiceWidget.
/// </summary>
internal sealed class ListBoxWidgetCollection : IEnumerable<ListBoxWidgetItem>
{
	private readonly List<ListBoxWidgetItem> items = new List<ListBoxWidgetItem>();

	internal void Add(ListBoxWidgetItem item)
	{
		items.Add(item);
	}

	public IEnumerator<ListBoxWidgetItem> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
