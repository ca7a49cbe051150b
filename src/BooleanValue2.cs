/*
 * Encoded Boolean. From bytes, only a first byte of 255 means true and any other value means
 * false; an empty array throws.
 */
#pragma warning disable CS1591

internal sealed class BooleanValue2 : EncodedValue2
{
    private bool value;
    public BooleanValue2(bool flag) : base(cqe.Boolean)
    {
        value = flag;
    }
    public BooleanValue2(byte[] bytes) : base(cqe.Boolean)
    {
        value = bytes[0] == 255;
    }
}
