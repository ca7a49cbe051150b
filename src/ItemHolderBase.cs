/// <summary>
/// Holder type whose nested PathHolder class stores a single path string.
/// </summary>
internal sealed class ItemHolderBase : HolderBase
{
	private sealed class PathHolder
	{
		public string path;
	}
}
