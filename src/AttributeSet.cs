/*
 * Reads a NodeList that begins with up to three fixed elements (version, digest set and context),
 * followed by any number of tagged certificate or revocation collections and untagged signer
 * collections.
 */
using System;
using System.Collections;

internal sealed class AttributeSet : IdentifiedValue
{
    private ByteData version;
    private Asn1Set digestSet;
    private CmsContentInfo context;
    private Asn1Set certificates;
    private Asn1Set revocations;
    private Asn1Set signers;
    private bool hasExplicitCertificates;
    private bool hasExplicitRevocations;
    internal AttributeSet(NodeList nodes)
    {
        IEnumerator enumerator = nodes.GetEnumerator();
        enumerator.MoveNext();
        // Each of the first three slots may be null, and a null slot leaves its field null.
        if (enumerator.Current != null)
        {
            version = (ByteData)enumerator.Current;
        }
        enumerator.MoveNext();
        if (enumerator.Current != null)
        {
            digestSet = (Asn1Set)enumerator.Current;
        }
        enumerator.MoveNext();
        if (enumerator.Current != null)
        {
            context = CmsContentInfo.GetInstance(enumerator.Current);
        }
        // The rest of the elements can come in any order; each one is sorted by whether it is
        // tagged.
        while (enumerator.MoveNext())
        {
            Asn1ValueBase item = (Asn1ValueBase)enumerator.Current;
            if (item is TaggedObject)
            {
                TaggedObject tagged = (TaggedObject)(object)item;
                // Tag 0 holds certificates and tag 1 holds revocations. Any other tag number
                // throws ArgumentException with that number appended to the message.
                switch (tagged.GetVersion())
                {
                    case 0:
                        // Records whether the tag was explicit, so this form can be told apart
                        // later.
                        hasExplicitCertificates = tagged is ExplicitTag;
                        certificates = Asn1Set.GetInstance(tagged, false);
                        break;
                    case 1:
                        hasExplicitRevocations = tagged is ExplicitTag;
                        revocations = Asn1Set.GetInstance(tagged, false);
                        break;
                    default:
                        throw new ArgumentException(StringLookup.Get(-1029509077) + tagged.GetVersion().ToString());
                }
            }
            else
            {
                // Any untagged element is taken as the signer collection. If several appear, the
                // last one wins.
                signers = (Asn1Set)(object)item;
            }
        }
        if (enumerator is IDisposable)
        {
            ((object)enumerator as IDisposable).Dispose();
        }
    }

    /// <summary>
    /// SEQUENCE { version, digest set, content, [0] IMPLICIT certificates OPTIONAL, [1] IMPLICIT
    /// revocations OPTIONAL, signers }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(version, digestSet, context, certificates == null ? null : new ContextValue(false, 0, certificates), revocations == null ? null : new ContextValue(false, 1, revocations), signers);
    }

    /// <summary>
    /// The encapsulated content (its type and the content itself).
    /// </summary>
    internal CmsContentInfo GetData()
    {
        return context;
    }
}
