/*
 * Abstract base for a text source built from lines, with a font, fill, layout data and change
 * handlers. One constructor takes a line collection and throws ArgumentException for null. Another
 * attaches a font through AttachSource. The parameterless one leaves all of these unset.
 */
using System;
using System.Security.Cryptography.X509Certificates;

internal abstract partial class LineTextSource : cdg
{
    #region Constructors
    internal LineTextSource()
    {
    }
    internal LineTextSource(TextLineCollection c)
    {
        if (c == null)
        {
            throw new ArgumentException(StringLookup.sfz(-1029584902), StringLookup.sfz(-1029585151));
        }
        this.lines = c;
    }
    internal LineTextSource(FontBase c)
    {
        this.AttachSource(c);
    }
    #endregion
    #region Fields
    protected static readonly char[] NewLineChars = new char[] { '\n' };
    /// <summary>
    /// Spacing defaults to 10 horizontally and 5 vertically until it is changed.
    /// </summary>
    private float horizontalSpacing = 10f;
    private float verticalSpacing = 5f;
    private TextLineCollection lines;
    private FontBase font;
    private ColorFill fill;
    private BrushBase layoutNode;
    private LayoutData layoutData;
    private SelectionChangedHandler selectionChanged;
    private StatusChangedHandler statusChanged;
    #endregion
    /// <summary>
    /// Makes the given font the one this source draws its text with.
    /// </summary>
    private void AttachSource(FontBase c)
    {
        this.font = c;
    }
}
