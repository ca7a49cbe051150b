/// <summary>
/// Keeps an ItemOwner for a layer that also serves as a style source.
/// </summary>
internal sealed class ScopedProvider : LayerBase2, IStyleSource
{
    private ItemOwner owner;
    internal ScopedProvider(ItemOwner itemOwner)
    {
        owner = itemOwner;
    }
}
