/// <summary>
/// ObjectEnumerable that keeps a reference to one ListBoxControl.
/// </summary>
internal sealed class BlockWrapper : ObjectEnumerable
{
	private ListBoxControl listBox;

	internal BlockWrapper(ListBoxControl control)
	{
		listBox = control;
	}

	/// <summary>
	/// The item at the index.
	/// </summary>
	internal NamedReference this[int index]
	{
		get { return (NamedReference)GetItems()[index]; }
	}

	/// <summary>
	/// Adds the item at the end.
	/// </summary>
	internal void Add(NamedReference item)
	{
		GetItems().Add(item);
	}
}
