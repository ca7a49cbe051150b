/*
 * List of items, started empty through SetItems, plus sort, lock and offset state.
 */
using System.Collections.Generic;

internal sealed partial class ItemCollection3
{
    public ItemCollection3()
    {
        this.SetItems(new List<czy>());
    }
    private List<czy> items;
    private bool isSorted;
    private bool isLocked;
    private Vector2D2 offset;

    /// <summary>
    /// Replaces the item list; the new list counts as unsorted.
    /// </summary>
    internal void SetItems(List<czy> list)
    {
        items = list;
        isSorted = false;
    }
}
