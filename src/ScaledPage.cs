/// <summary>
/// Concrete ScaledPadding that attaches itself to a parent layout node after construction. When it
/// is given a fill, it sets the fill before attaching.
/// </summary>
internal sealed class ScaledPage : ScaledPadding
{
    public ScaledPage(BrushBase parent, float left, float top, float width, float height, float offsetX, float offsetY)
        : base(left, top, width, height, offsetX, offsetY)
    {
        AttachTo(parent);
    }

    public ScaledPage(BrushBase parent, Rect location, float offsetX, float offsetY)
        : base(location, offsetX, offsetY)
    {
        AttachTo(parent);
    }

    /// <summary>
    /// Calls the base constructor without fill or parent, then applies SetFill and AttachTo itself,
    /// so the fill is in place before the node joins the parent.
    /// </summary>
    public ScaledPage(ColorFill fill, BrushBase parent, float left, float top, float width, float height, float offsetX, float offsetY) : base(left, top, width, height, offsetX, offsetY)
    {
        SetFill(fill);
        AttachTo(parent);
    }

    public ScaledPage(ColorFill fill, BrushBase parent, Rect location, float offsetX, float offsetY) : base(location, offsetX, offsetY)
    {
        SetFill(fill);
        AttachTo(parent);
    }
}
