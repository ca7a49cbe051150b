/// <summary>
/// Exposes one LimitedStream through both the stream-source and style-source interfaces.
/// </summary>
internal sealed class ProviderAdapter : IStreamSource, IStyleSource
{
    private readonly LimitedStream stream;
    internal ProviderAdapter(LimitedStream source)
    {
        stream = source;
    }
}
