/*
 * A file the code reads (a font file, a document) as the owner of the tables and objects read
 * from it: tables, code runs and object references take their owning node when they are made.
 * It keeps the source it was built on.
 */
internal abstract class HuffmanNode
{
	private readonly czr source;

	protected HuffmanNode(czr source)
	{
		this.source = source;
	}
}
