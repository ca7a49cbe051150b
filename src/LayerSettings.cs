/// <summary>
/// Layer that keeps a line text source alongside the bounds and host passed to PageLayerBase.
/// </summary>
internal sealed class LayerSettings : PageLayerBase
{
    private LineTextSource textSource;

    internal LayerSettings(Rect bounds, ViewHost host, LineTextSource source) : base(bounds, host)
    {
        textSource = source;
    }
}
