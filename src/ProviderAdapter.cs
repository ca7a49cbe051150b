/// <summary>
/// Exposes one LimitedStream through both the stream-source and style-source interfaces.
/// </summary>
internal sealed class ProviderAdapter : IStreamSource, IAsn1Convertible
{
    private readonly LimitedStream stream;
    internal ProviderAdapter(LimitedStream source)
    {
        stream = source;
    }

    public System.IO.Stream GetStream()
    {
        return stream;
    }

    /// <summary>
    /// Reads the rest of the stream into an octet string.
    /// </summary>
    public Asn1ValueBase Identity()
    {
        System.IO.MemoryStream contents = new System.IO.MemoryStream();
        stream.CopyTo(contents);
        return new OctetStringValue(contents.ToArray());
    }
}
