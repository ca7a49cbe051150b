/*
 * Code map whose six constructors fill different sets of fields and raise a matching flag. The
 * sources are plain codes, alternate and fallback codes, a palette segment, code groups, three
 * group sets, or widget info with three code arrays. Every constructor stores the color
 * components; fields outside the chosen set stay null or false.
 */
using System.Collections.Generic;

internal sealed class FontCodeMap : IRangeCheck
{
    private int[] codes;
    private int[] alternateCodes;
    private int[] fallbackCodes;
    private ListSegment segment;
    private ColorComponent[] components;
    private IList<ICollection<int>> groups;
    private IList<ICollection<int>> primaryGroups;
    private IList<ICollection<int>> secondaryGroups;
    private ListWidgetInfo widgetInfo;
    private bool hasFallback;
    private bool hasAlternate;
    private bool usesGroups;
    private bool usesSegment;
    private bool usesWidgetInfo;
    private bool usesGroupSets;

    internal FontCodeMap(int[] codeValues, ColorComponent[] colorComponents)
    {
        codes = codeValues;
        components = colorComponents;
    }

    /// <summary>
    /// Sets both hasAlternate and hasFallback. The widget-info constructor stores the same three
    /// arrays but sets only usesWidgetInfo.
    /// </summary>
    internal FontCodeMap(int[] alternate, int[] primary, int[] fallback, ColorComponent[] colorComponents)
    {
        alternateCodes = alternate;
        codes = primary;
        fallbackCodes = fallback;
        components = colorComponents;
        hasAlternate = true;
        hasFallback = true;
    }

    /// <summary>
    /// Only the segment is taken from palette and the palette itself is not kept. palette must be
    /// non-null because GetSegment is called on it.
    /// </summary>
    internal FontCodeMap(PaletteSource palette, int[] codeValues, ColorComponent[] colorComponents)
    {
        codes = codeValues;
        components = colorComponents;
        segment = palette.GetSegment();

        usesSegment = true;
    }

    internal FontCodeMap(IList<ICollection<int>> codeGroups, ColorComponent[] colorComponents)
    {
        groups = codeGroups;
        components = colorComponents;
        usesGroups = true;
    }

    /// <summary>
    /// Argument order is primary, general, secondary, which differs from the field declaration
    /// order; swapping arguments silently swaps the roles.
    /// </summary>
    internal FontCodeMap(IList<ICollection<int>> primary, IList<ICollection<int>> codeGroups, IList<ICollection<int>> secondary, ColorComponent[] colorComponents)
    {
        primaryGroups = primary;
        groups = codeGroups;
        secondaryGroups = secondary;
        components = colorComponents;
        usesGroupSets = true;
    }

    internal FontCodeMap(ListWidgetInfo info, int[] alternate, int[] primary, int[] fallback, ColorComponent[] colorComponents)
    {
        widgetInfo = info;
        alternateCodes = alternate;
        codes = primary;
        fallbackCodes = fallback;
        components = colorComponents;
        usesWidgetInfo = true;
    }

    /// <summary>
    /// Whether the rule fits a run at start when the run ends at end: as many glyphs as it looks
    /// back at lie before start, and its input and the glyphs it looks ahead at end by end. The
    /// input is its codes, code groups or segment; the glyphs before are its alternate codes or
    /// primary groups, those after its fallback codes or secondary groups.
    /// </summary>
    internal override bool IsInRange(int start, int end)
    {
        int before = alternateCodes != null ? alternateCodes.Length : primaryGroups != null ? primaryGroups.Count : 0;
        int input = codes != null ? codes.Length : groups != null ? groups.Count : segment != null ? segment.Sets.Count : 0;
        int after = fallbackCodes != null ? fallbackCodes.Length : secondaryGroups != null ? secondaryGroups.Count : 0;
        return start >= before && start + input + after <= end;
    }
}
