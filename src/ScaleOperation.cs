/// <summary>
/// Sortable item storing a rectangle, a flag and a scale taken from the rectangle's width.
/// </summary>
internal sealed class ScaleOperation : SortableItem
{
    private readonly float scale;
    private readonly Rect area;
    private readonly bool flag;

    public ScaleOperation(Rect rect, bool value)
    {
        scale = rect.GetWidth();
        area = rect;
        flag = value;
    }
}
