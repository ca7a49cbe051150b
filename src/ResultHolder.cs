/*
 * Pairs a rectangle with a node key; the one-argument constructor leaves the key at its default.
 */
#pragma warning disable
internal sealed class ResultHolder
{
	private NodeKey key;

	private Rect bounds;

	internal ResultHolder(NodeKey nodeKey, Rect area)
	{
		key = nodeKey;
		bounds = area;
	}

	internal ResultHolder(Rect area)
	{
		bounds = area;
	}
}
