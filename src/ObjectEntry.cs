/// <summary>
/// Pairs an int offset with an ObjectReference.
/// </summary>
internal struct ObjectEntry
{
	public int entryOffset;

	public ObjectReference entryRef;
}
