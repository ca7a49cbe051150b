/*
 * Base of the font structures read from a ReaderSource; it keeps the source. Structures that are
 * filled in place rather than read have none.
 */
internal abstract class ReaderBase
{
	private readonly ReaderSource source;

	protected ReaderBase()
	{
	}

	protected ReaderBase(ReaderSource source)
	{
		this.source = source;
	}
}
