/// <summary>
/// Keeps an ItemOwner for a layer that also serves as a style source.
/// </summary>
internal sealed class ScopedProvider : Asn1ContentParserBase, IAsn1Convertible
{
    private ItemOwner owner;
    internal ScopedProvider(ItemOwner itemOwner)
    {
        owner = itemOwner;
    }

    /// <summary>
    /// Reads the remaining parts from the owner into a sequence.
    /// </summary>
    public Asn1ValueBase Identity()
    {
        NodeList list = new NodeList();
        for (object part = owner.ReadNext(); part != null; part = owner.ReadNext())
        {
            list.GetItems().Add(part is IAsn1Convertible source ? source.Identity() : part);
        }
        return list;
    }
}
