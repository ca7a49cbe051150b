/*
 * Stores a list item's bounds, caption, value, format and index from the constructor, and its two
 * ArrayLists start empty.
 */
using System.Collections;

internal sealed class ListEntry
{
	private Rect bounds = Rect.Empty;

	private string caption;

	private string value;

	private csq format;

	private int index;

	/// <summary>
	/// The constructor never fills this.
	/// </summary>
	private ArrayList items = new ArrayList();

	private ArrayList subItems = new ArrayList();

	public ListEntry(Rect entryBounds, string entryCaption, string entryValue, csq entryFormat, int entryIndex)
	{
		bounds = entryBounds;
		caption = entryCaption;
		value = entryValue;
		format = entryFormat;
		index = entryIndex;
	}
}
