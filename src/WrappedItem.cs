/// <summary>
/// A SortableItem that stores only the Rect passed to its constructor.
/// </summary>
internal sealed class WrappedItem : SortableItem
{
  private Rect bounds;

  public WrappedItem(Rect bounds) => this.bounds = bounds;
}
