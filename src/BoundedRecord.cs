/*
 * Reads a two-part record of a SequenceNode and an octet string from a NodeList.
 */
using System;

internal sealed class BoundedRecord : IdentifiedValue
{
    private SequenceNode sequence;
    private OctetStringValue octets;
    private BoundedRecord(NodeList nodes)
    {
        // Anything other than exactly two items throws ArgumentException before either part is
        // read.
        if (nodes.GetCount() != 2)
        {
            throw new ArgumentException(StringLookup.Get(-1029555890));
        }
        sequence = SequenceNode.GetInstance(nodes[0]);
        octets = OctetStringValue.GetInstance(nodes[1]);
    }

    internal static BoundedRecord GetInstance(object obj)
    {
        if (obj == null || obj is BoundedRecord)
        {
            return (BoundedRecord)obj;
        }
        return new BoundedRecord(NodeList.GetInstance(obj));
    }

    /// <summary>
    /// SEQUENCE { algorithm, octets }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(sequence, octets);
    }
}
