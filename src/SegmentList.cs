/*
 * Describes a run of SortItem entries inside a list by a start index and a length, with optional
 * parallel texts, an offset and a marked flag. Constructors either take a list as given, copy an
 * array into a new list, or slice another SegmentList into a stand-alone segment that starts at 0.
 */
using System.Collections.Generic;

internal partial class SegmentList
{
    private List<SortItem> items;
    private int start;
    private int length;
    private int offset;
    private bool isMarked;
    private List<string> texts = new List<string>();
    internal SegmentList(List<SortItem> sortItems, int startIndex, int count)
    {
        SetItems(sortItems);
        SetStart(startIndex);
        SetLength(count);
    }
    internal SegmentList(SortItem[] sortItems, int startIndex, int count)
    {
        SetItems(new List<SortItem>());
        foreach (SortItem item in sortItems)
        {
            GetItems().Add(item);
        }
        SetStart(startIndex);
        SetLength(count);
    }
    internal SegmentList()
    {
    }
    internal SegmentList(List<SortItem> sortItems)
    {
        SetItems(sortItems);
        SetStart(0);
        SetLength(sortItems.Count);
    }
    internal SegmentList(SegmentList source, int from, int to)
    {
        // GetRange copies the items from "from" up to but not including "to", so later changes to
        // the source list do not show in the slice. A range outside the source throws.
        SetItems(source.GetItems().GetRange(from, to - from));
        // Texts are sliced only when the source has any, so a source without texts gives a slice
        // without texts.
        if (source.GetTexts().Count > 0)
        {
            SetTexts(source.GetTexts().GetRange(from, to - from));
        }
        SetStart(0);
        SetLength(to - from);
        // Moves the offset into the slice's coordinates: a source offset of 5 with from = 3
        // becomes 2.
        SetOffset(source.GetOffset() - from);
    }
    internal List<SortItem> GetItems()
    {
        return items;
    }
    internal void SetItems(List<SortItem> value)
    {
        items = value;
    }
    internal List<string> GetTexts()
    {
        return texts;
    }
    internal void SetTexts(List<string> value)
    {
        texts = value;
    }
    internal void SetStart(int value)
    {
        start = value;
    }
    internal void SetLength(int value)
    {
        length = value;
    }
    internal int GetOffset()
    {
        return offset;
    }
    internal void SetOffset(int value)
    {
        offset = value;
    }
    internal int GetLength()
    {
        return length;
    }
    /// <summary>
    /// Per glyph, the adjustments positioning lookups made (x placement, y placement, x advance,
    /// y advance, in font units); it grows to the items when a lookup first places a glyph.
    /// </summary>
    internal List<int[]> Placements = new List<int[]>();
}
