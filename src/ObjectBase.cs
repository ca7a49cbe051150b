/*
 * Base of the object references read from a file (ObjectReference); each keeps the file node it
 * belongs to. The derived class uses no other member of it.
 */
internal abstract class ObjectBase
{
	private readonly HuffmanNode owner;

	protected ObjectBase(HuffmanNode owner)
	{
		this.owner = owner;
	}
}
