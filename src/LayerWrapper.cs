/// <summary>
/// Keeps the item owner passed in at construction and nothing else.
/// </summary>
internal sealed class LayerWrapper : Asn1ContentParserBase, IAsn1Convertible {
    private ItemOwner owner;

    internal LayerWrapper(ItemOwner owner) {
        this.owner = owner;
    }

    /// <summary>
    /// The encoding of the part the owner hands out, or null when it hands out none.
    /// </summary>
    public Asn1ValueBase Identity() {
        return (owner.ReadNext() as IdentifiedValue)?.Identity();
    }
}
