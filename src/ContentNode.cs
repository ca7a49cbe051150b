/// <summary>
/// Builds a two-part value made of an object identifier and its encoded content. The ArbitraryPrecisionInteger
/// form tags a single number with OidRootAA. The four-integer form tags, with OidRootAB, a sequence
/// that starts with first; when third is 0 it appends OidRootABA and second, otherwise OidRootABB
/// and a nested sequence of second, third and fourth. The NodeList form casts items 0 and 1
/// directly, so items of the wrong type throw InvalidCastException.
/// </summary>
internal sealed class ContentNode : IdentifiedValue
{
    private readonly ObjectIdentifier identifier;
    private readonly Asn1ValueBase content;
    public ContentNode(ArbitraryPrecisionInteger value)
    {
        identifier = OidRegistry.OidRootAA;
        content = new ByteData(value);
    }
    public ContentNode(int first, int second, int third, int fourth)
    {
        identifier = OidRegistry.OidRootAB;
        ObjectCollection values = new ObjectCollection(new IdentifiedValue[]
        {
            new ByteData(first)
        });
        if (third == 0)
        {
            values.AddRange(new IdentifiedValue[]
            {
                OidRegistry.OidRootABA,
                new ByteData(second)
            });
        }
        else
        {
            values.AddRange(new IdentifiedValue[]
            {
                OidRegistry.OidRootABB,
                new SequenceValue(new IdentifiedValue[]
                {
                    new ByteData(second),
                    new ByteData(third),
                    new ByteData(fourth)
                })
            });
        }
        content = new SequenceValue(values);
    }
    internal ContentNode(NodeList nodes)
    {
        identifier = (ObjectIdentifier)(object)nodes[0];
        content = (Asn1ValueBase)(object)nodes[1];
    }

    /// <summary>
    /// SEQUENCE { identifier, content }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(identifier, content);
    }

    internal ObjectIdentifier GetIdentifier()
    {
        return identifier;
    }

    internal Asn1ValueBase GetParameters()
    {
        return content;
    }
}
