/// <summary>
/// Holds a RendererHost, a key starting at NodeKey.Empty, and a depth.
/// </summary>
internal sealed class FontStyleState : ddz
{
	private NodeKey key = NodeKey.Empty;

	private RendererHost host;

	private int depth;

	internal FontStyleState(RendererHost host)
	{
		this.host = host;
	}
}
