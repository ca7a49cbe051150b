/*
 * TextFieldWidgetCollection: the widgets of a text field, in the order of its kids array.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The ItemEntry widgets of a TextBoxControl.
/// </summary>
internal sealed class TextFieldWidgetCollection : IEnumerable<ItemEntry>
{
	private readonly List<ItemEntry> items = new List<ItemEntry>();

	internal void Add(ItemEntry item)
	{
		items.Add(item);
	}

	internal int Count()
	{
		return items.Count;
	}

	internal ItemEntry this[int index] => items[index];

	public IEnumerator<ItemEntry> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
