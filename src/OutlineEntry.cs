/// <summary>
/// Outline entry with a Rect2 reference, flag bits and PackedSize children.
/// </summary>
internal struct OutlineEntry
{
	public Rect2 outlineRef;

	public uint outlineFlags;

	public PackedSize[] outlineChildren;
}
