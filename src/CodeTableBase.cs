/*
 * Base of the code tables read from a font file; each keeps the file node it belongs to.
 */
internal abstract class CodeTableBase
{
	private readonly HuffmanNode owner;

	protected CodeTableBase(HuffmanNode owner)
	{
		this.owner = owner;
	}
}
