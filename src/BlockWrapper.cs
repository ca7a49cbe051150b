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
}
