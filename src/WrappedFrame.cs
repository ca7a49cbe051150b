/// <summary>
/// Pairs an identified value with an integer frame index, both exposed as internal fields.
/// </summary>
internal sealed class WrappedFrame : IdentifiedValue
{
    internal IdentifiedValue inner;
    internal int index;
    internal WrappedFrame(int frameIndex, IdentifiedValue value)
    {
        inner = value;
        index = frameIndex;
    }

    /// <summary>
    /// The inner value under an explicit tag numbered by the index.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return new ContextValue(true, index, inner);
    }
}
