/*
 * Encoded Boolean. From bytes, only a first byte of 255 means true and any other value means
 * false; an empty array throws.
 */
#pragma warning disable CS1591

internal sealed class DerBooleanValue : Asn1ValueBase
{
    private bool value;
    public DerBooleanValue(bool flag) : base(ValueKind.Boolean)
    {
        value = flag;
    }
    public DerBooleanValue(byte[] bytes) : base(ValueKind.Boolean)
    {
        value = bytes[0] == 255;
    }
    internal override void WriteTo(Asn1Writer output)
    {
        WriteElement(output, 0, (int)ValueKind.Boolean, new byte[] { value ? (byte)255 : (byte)0 });
    }

    protected override bool IsEqualTo(Asn1ValueBase other)
    {
        return value == ((DerBooleanValue)other).value;
    }

    public override int GetKind()
    {
        return (int)ValueKind.Boolean;
    }
}
