/*
 * Encoded Boolean. From bytes, only a first byte of 255 means true and any other value means
 * false; an empty array throws.
 */
#pragma warning disable CS1591

internal sealed class BooleanValue2 : EncodedValue2
{
    private bool value;
    public BooleanValue2(bool flag) : base(ValueKind.Boolean)
    {
        value = flag;
    }
    public BooleanValue2(byte[] bytes) : base(ValueKind.Boolean)
    {
        value = bytes[0] == 255;
    }
    internal override void WriteTo(StreamWrapper3 output)
    {
        WriteElement(output, 0, (int)ValueKind.Boolean, new byte[] { value ? (byte)255 : (byte)0 });
    }

    protected override bool IsEqualTo(EncodedValue2 other)
    {
        return value == ((BooleanValue2)other).value;
    }

    public override int GetKind()
    {
        return (int)ValueKind.Boolean;
    }
}
