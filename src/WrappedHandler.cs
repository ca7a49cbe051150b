/*
 * An identified value that wraps a EcPointBase, given either directly or resolved from a key
 * pair using a value taken from an octet string.
 */
#pragma warning disable CS1591

internal sealed class WrappedHandler : IdentifiedValue
{
    private readonly EcPointBase pair;
    public WrappedHandler(EcPointBase pairedValue)
    {
        pair = pairedValue;
    }
    public WrappedHandler(EllipticCurveBase keyPair, OctetStringValue octets)
    {
        pair = keyPair.Resolve(octets.GetOctets());
    }

    /// <summary>
    /// The point's encoding (compressed when the point says so) as an octet string.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return new OctetStringValue(pair.EncodeBytes(pair.isLeaf));
    }
}
