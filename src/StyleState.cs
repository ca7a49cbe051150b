/// <summary>
/// Holds style state bound to a RendererHost. Both node keys start at NodeKey.Empty, and there is
/// no config until one is assigned.
/// </summary>
internal sealed class StyleState : StyleBase2
{
    private StyleConfig config;
    private RendererHost host;
    private NodeKey key1 = NodeKey.Empty;
    private NodeKey key2 = NodeKey.Empty;

    internal StyleState(RendererHost host)
    {
        this.host = host;
    }
}
