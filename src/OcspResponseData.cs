/*
 * Builds a structured value from a NodeList in a fixed order: an optional version tagged 0, then
 * algorithm, content and items, then an optional tagged extra. A node of the wrong type fails its
 * cast.
 */
#pragma warning disable CS1591


internal sealed class OcspResponseData : IdentifiedValue
{
    private bool isVersionPresent;
    private ByteData version;
    private ResponderId algorithm;
    private TimeString content;
    private NodeList items;
    private X509Extensions extra;
    private OcspResponseData(NodeList nodes)
    {
        int i = 0;
        IdentifiedValue first = nodes[0];
        // The version counts as present only if the first node is a TaggedObject whose GetVersion
        // returns 0. Otherwise DefaultVersion is used and no node is consumed.
        if (first is TaggedObject)
        {
            TaggedObject taggedObject = (TaggedObject)(object)first;
            if (taggedObject.GetVersion() == 0)
            {
                isVersionPresent = true;
                version = ByteData.FromObject(taggedObject, true);
                i++;
            }
            else
            {
                version = DefaultVersion;
            }
        }
        else
        {
            version = DefaultVersion;
        }
        algorithm = new ResponderId().Read(nodes[i++]);
        content = (TimeString)(object)nodes[i++];
        items = (NodeList)(object)nodes[i++];
        // The extra is read only when nodes.GetCount() exceeds i. For example,
        // with a version present, i is 4 at this point.
        if (nodes.GetCount() > i)
        {
            extra = X509Extensions.FromTagged((TaggedObject)(object)nodes[i], true);
        }
    }
    /// <summary>
    /// A single shared instance used whenever no version is present.
    /// </summary>
    private static readonly ByteData DefaultVersion = new ByteData(0);

    internal static OcspResponseData GetInstance(object obj)
    {
        if (obj == null || obj is OcspResponseData)
        {
            return (OcspResponseData)obj;
        }
        return new OcspResponseData(NodeList.GetInstance(obj));
    }

    /// <summary>
    /// SEQUENCE { [0] EXPLICIT version OPTIONAL, responder, produced at, responses, [1] EXPLICIT
    /// extensions OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(isVersionPresent ? new ContextValue(true, 0, version) : null, algorithm, content, items, extra == null ? null : new ContextValue(true, 1, extra));
    }

    /// <summary>
    /// The entries of the response, one per certificate.
    /// </summary>
    internal NodeList GetResponses()
    {
        return items;
    }

    internal X509Extensions GetExtensions()
    {
        return extra;
    }
}
