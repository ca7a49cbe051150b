/// <summary>
/// Holds six element slots and a property bag that starts empty.
/// </summary>
internal sealed class StyleBundle : ColumnSpecBase
{
    public StyleBundle()
    { }
    private ElementBase first, second, third, fourth, fifth, sixth;
    private PropertyBag properties = new PropertyBag();
}
