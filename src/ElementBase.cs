internal abstract partial class ElementBase : ColumnSpecBase
{
    private ElementBase parent;
    private PropertyBag properties = new PropertyBag();

    /// <summary>
    /// The field initializer runs first, so properties is already a new bag when Initialize is
    /// called.
    /// </summary>
    protected ElementBase()
    {
        Initialize();
    }

    /// <summary>
    /// Marks the new dictionary as an action.
    /// </summary>
    private void Initialize()
    {
        properties["Type"] = new NormalizedString("Action");
    }

    /// <summary>
    /// The action dictionary.
    /// </summary>
    internal PropertyBag GetDictionary()
    {
        return properties;
    }
}
