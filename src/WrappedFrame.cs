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
}
