/*
 * Settings for a table-of-contents style legend: title, leader style, depth, numbering and
 * per-level font slots. The constructor sets a dot leader, six levels and no numbering. Unless the
 * document conformance is one of the two PDF/A-1 values, it also sets a default title, a 16-point
 * Times Roman title font, left alignment and six level slots of decreasing size.
 */
using System.Collections.Generic;

internal sealed partial class FontLegend
{
    #region public fields

    /// <summary>
    /// Specifies the leader string for a table of content.
    /// </summary>
    public enum LeaderStyle
    {
        /// <summary>
        /// Leader string is None.
        /// </summary>
        None, // The leader string is None.
        /// <summary>
        /// Leader string is Dot.
        /// </summary>
        Dot = '.', // The leader string is Dot.
        /// <summary>
        /// Leader string is Dash.
        /// </summary>
        Dash = '-', // The leader string is Dash.
        /// <summary>
        /// Leader string is Solid.
        /// </summary>
        Solid = '_', // The leader string is Solid.
    }
    #endregion

    #region fields
    private string title;
    private TextAlignment alignment;
    private LeaderStyle leader;
    private int level;
    private bool showNumbers;
    private char leaderChar;
    private char separatorChar;
    private int indent;
    private int spacing;
    private bool useTabs;
    private bool rightAligned;
    private PositionedItem position;
    private float lineHeight;
    private FormXObject contentStream;
    private ViewHost viewHost;
    /// <summary>
    /// Both slots are created with the object, so the getters never hand back null even when the
    /// constructor skips styling.
    /// </summary>
    private FontSlot titleSlot = new FontSlot();
    private FontSlot entrySlot = new FontSlot();

    /// <summary>
    /// A new legend is visible unless turned off.
    /// </summary>
    private bool visible = true;
    /// <summary>
    /// levelSlots[0] styles level 1. The list stays empty when the PDF/A-1 branch is skipped.
    /// </summary>
    private List<FontSlot> levelSlots = new List<FontSlot>();
    private float width;
    private float height;
    #endregion

    public FontLegend()
    {
        // Leader, depth and numbering are set for every conformance; only what follows depends on
        // it.
        SetLeader(LeaderStyle.Dot);
        // The depth of 6 matches the six level slots added below.
        SetLevel(6);
        SetShowNumbers(false);

        // Conformance is read from a static value at construction, so changing it later does not
        // restyle legends that already exist. Under either PDF/A-1 value no title, alignment or
        // level slots are set.
        if (GeneratedPdfDocument.Conformance != DocumentSource.Pdf_A1B && GeneratedPdfDocument.Conformance != DocumentSource.Pdf_A1A)
        {
            SetTitle(StringLookup.Get(-1029605239));
            GetTitleSlot().SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 16f, FontStyleFlags.Regular));
            GetTitleSlot().SetColor(ObjectCache.GetTitleColor());
            SetAlignment(TextAlignment.Left);
            //populate the container 
            FontSlot _level1Signature = new FontSlot();
            _level1Signature.SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 11.5f, FontStyleFlags.Regular));
            _level1Signature.SetColor(ObjectCache.GetTextColor());
            // All six levels use the same padding values 0, 0, 2, 2 and the same text color.
            _level1Signature.SetPadding(new Thickness(0f, 0f, 2f, 2f));
            levelSlots.Add(_level1Signature);

            FontSlot _level2Signature = new FontSlot();
            _level2Signature.SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 9.5f, FontStyleFlags.Regular));
            _level2Signature.SetColor(ObjectCache.GetTextColor());
            _level2Signature.SetPadding(new Thickness(0f, 0f, 2f, 2f));
            levelSlots.Add(_level2Signature);

            FontSlot _level3Signature = new FontSlot();
            _level3Signature.SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 8f, FontStyleFlags.Regular));
            _level3Signature.SetColor(ObjectCache.GetTextColor());
            _level3Signature.SetPadding(new Thickness(0f, 0f, 2f, 2f));
            levelSlots.Add(_level3Signature);

            FontSlot _level4Signature = new FontSlot();
            _level4Signature.SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 8f, FontStyleFlags.Italic));
            _level4Signature.SetColor(ObjectCache.GetTextColor());
            _level4Signature.SetPadding(new Thickness(0f, 0f, 2f, 2f));
            levelSlots.Add(_level4Signature);

            FontSlot _level5Signature = new FontSlot();
            _level5Signature.SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 8f, FontStyleFlags.Regular));
            _level5Signature.SetColor(ObjectCache.GetTextColor());
            _level5Signature.SetPadding(new Thickness(0f, 0f, 2f, 2f));
            levelSlots.Add(_level5Signature);

            FontSlot _level6Signature = new FontSlot();
            _level6Signature.SetFont(new TextLayoutEngine(FontFamilyName.TimesRoman, 8f, FontStyleFlags.Regular));
            _level6Signature.SetColor(ObjectCache.GetTextColor());
            _level6Signature.SetPadding(new Thickness(0f, 0f, 2f, 2f));
            levelSlots.Add(_level6Signature);
        }
    }

    private void SetLeader(LeaderStyle value)
    {
        leader = value;
    }

    /// <summary>
    /// Sets how many heading levels the legend lists.
    /// </summary>
    private void SetLevel(int value)
    {
        level = value;
    }

    private void SetShowNumbers(bool value)
    {
        showNumbers = value;
    }

    private void SetTitle(string value)
    {
        title = value;
    }

    private FontSlot GetTitleSlot()
    {
        return titleSlot;
    }

    private void SetAlignment(TextAlignment value)
    {
        alignment = value;
    }
}
