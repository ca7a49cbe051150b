/*
 * TextMetrics: the struct TextMetrics.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Has the same fields in the same order as HeaderMetrics, so values can be copied member by
/// member. Caret slope is a rise over run pair; rise 1 with run 0 describes an upright caret.
/// </summary>
internal struct TextMetrics
{
    public float Version;
    public short Ascender;
    public ushort Width;
    public short Descender;
    public ushort Height;
    public short LineGap;
    public short MinLeftBearing;
    public short MinRightBearing;
    public short MaxExtent;
    public short CaretSlopeRise;
    public short CaretSlopeRun;
    public short CaretOffset;
}
