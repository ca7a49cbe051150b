/*
 * HeaderMetrics: the struct HeaderMetrics.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal struct HeaderMetrics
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
