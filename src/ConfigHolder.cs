/// <summary>
/// Keeps the HuffmanNode passed to the constructor, read-only afterwards.
/// </summary>
internal sealed class ConfigHolder
{
	private readonly HuffmanNode root;

	public ConfigHolder(HuffmanNode root)
	{
		this.root = root;
	}
}
