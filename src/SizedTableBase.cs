/// <summary>
/// Font table base whose subclasses report their size as an unsigned int.
/// </summary>
internal abstract class SizedTableBase : FontTableBase
{
	internal abstract uint GetSize();

	private readonly HuffmanNode owner;

	protected SizedTableBase()
	{
	}

	/// <summary>
	/// A table read from the given file.
	/// </summary>
	protected SizedTableBase(HuffmanNode owner)
	{
		this.owner = owner;
	}
}
