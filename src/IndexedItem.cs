/// <summary>
/// Pairs an int index with a FontDescriptor value.
/// </summary>
internal struct IndexedItem
{
	public int itemIndex;

	public FontDescriptor itemValue;
}
