/// <summary>
/// Reads a NodeList: item 0 is cast to ByteData and its value discarded, item 1 becomes the
/// context, and item 2 becomes the signature only when exactly three items exist.
/// </summary>
internal sealed class TaggedSigner : IdentifiedValue
{
    private CmsContentInfo context;
    private MacData signature;
    internal TaggedSigner(NodeList nodes)
    {
        ((ByteData)(object)nodes[0]).GetValue();
        context = CmsContentInfo.GetInstance(nodes[1]);
        if (nodes.GetCount() == 3)
        {
            signature = MacData.GetInstance(nodes[2]);
        }
    }

    internal static TaggedSigner GetInstance(object obj)
    {
        if (obj == null || obj is TaggedSigner)
        {
            return (TaggedSigner)obj;
        }
        return new TaggedSigner(NodeList.GetInstance(obj));
    }

    /// <summary>
    /// SEQUENCE { 3, context, signature OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(new ByteData(3), context, signature);
    }
}
