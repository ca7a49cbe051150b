/*
 * Serves as a base for sources that keep a layout block and an int, and return choice items for a
 * given index.
 */
using System.Collections.Generic;

internal abstract class ItemSourceBase
{
    private LayoutBlockBase block;
    private int value;

    internal ItemSourceBase(LayoutBlockBase block, int value)
    {
        this.block = block;
        this.value = value;
    }

    internal abstract IList<ChoiceItem> GetItems(int index);

    /// <summary>
    /// Whether a rule of this source matches a run at an index: the number of input glyphs it
    /// covers there, or -1.
    /// </summary>
    internal abstract int Match(ChoiceItem rule, List<SortItem> items, int at);
}
