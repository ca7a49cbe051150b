/// <summary>
/// Abstract box element that adds two float scale values to BoxElement. Each of the four
/// constructors forwards the geometry, and optionally a fill and a parent, to the matching base
/// constructor, then stores offsetX and offsetY.
/// </summary>
internal abstract class ScaledPadding : BoxElement
{
    /// <summary>
    /// Every constructor sets this from offsetX and sets scaleY from offsetY.
    /// </summary>
    private float scaleX;
    private float scaleY;
    
    protected ScaledPadding(float left, float top, float width, float height, float offsetX, float offsetY) : base(left, top, width, height)
    {
        scaleX = offsetX;
        scaleY = offsetY;
    }
    
    protected ScaledPadding(Rect location, float offsetX, float offsetY) : base(location)
    {
        scaleX = offsetX;
        scaleY = offsetY;
    }
    
    protected ScaledPadding(ColorFill fill, BrushBase parent, float left, float top, float width, float height, float offsetX, float offsetY) : base(fill, parent, left, top, width, height)
    {
        scaleX = offsetX;
        scaleY = offsetY;
    }
    
    protected ScaledPadding(ColorFill fill, BrushBase parent, Rect location, float offsetX, float offsetY) : base(fill, parent, location)
    {
        scaleX = offsetX;
        scaleY = offsetY;
    }
}
