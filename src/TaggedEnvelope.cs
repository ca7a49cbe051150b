/*
 * Holds a tagged envelope made of a SequenceNode, encoded content and an optional attribute
 * collection. It is built either from those parts directly or by reading a NodeList in a fixed
 * order.
 */
using System;
using System.Collections;
using System.IO;

internal sealed class TaggedEnvelope : IdentifiedValue
{
    private Asn1ValueBase content;
    private SequenceNode sequence;
    private Asn1Set attributes;
    public TaggedEnvelope(SequenceNode sequenceNode, Asn1ValueBase value, Asn1Set attributeSet)
    {
        content = value;
        sequence = sequenceNode;
        attributes = attributeSet;
    }
    private TaggedEnvelope(NodeList nodes)
    {
        IEnumerator enumerator = nodes.GetEnumerator();
        enumerator.MoveNext();
        // The first element, when present, is read as ByteData and its value is discarded. It is
        // only checked for its cast.
        if (enumerator.Current != null)
        {
            ((ByteData)enumerator.Current).GetValue();
        }
        enumerator.MoveNext();
        sequence = SequenceNode.GetInstance(enumerator.Current);
        try
        {
            // The third element must be an octet string. Its bytes are decoded into content, and
            // an IOException from decoding is rethrown as ArgumentException; a wrong element type
            // throws InvalidCastException instead.
            enumerator.MoveNext();
            OctetStringValue octets = (OctetStringValue)enumerator.Current;
            content = Asn1ValueBase.FromBytes(octets.GetOctets());
        }
        catch (IOException)
        {
            throw new ArgumentException(StringLookup.Get(-1029530544));
        }
        // A fourth element is optional. When it is absent, attributes stays null.
        if (enumerator.MoveNext())
        {
            attributes = Asn1Set.GetInstance((TaggedObject)enumerator.Current, false);
        }
        if (enumerator is IDisposable)
        {
            ((object)enumerator as IDisposable).Dispose();
        }
    }

    /// <summary>
    /// SEQUENCE { 0, algorithm, OCTET STRING (the content's encoding), [0] IMPLICIT attributes
    /// OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(new ByteData(0), sequence, new OctetStringValue(content.GetEncoded()), attributes == null ? null : new ContextValue(false, 0, attributes));
    }
}
