/// <summary>
/// Outline entry with a IntEdgeRect reference, flag bits and PackedSize children.
/// </summary>
internal struct OutlineEntry
{
	public IntEdgeRect outlineRef;

	public uint outlineFlags;

	public PackedSize[] outlineChildren;
}
