/// <summary>
/// Column spec holding nothing but its own empty PropertyBag.
/// </summary>
internal sealed class EmptyAppearance : ColumnSpecBase
{
    private PropertyBag _dictionary = new PropertyBag();

    public EmptyAppearance()
    {
    }
}
