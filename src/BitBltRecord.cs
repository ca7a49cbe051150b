/*
 * BitBltRecord: the struct BitBltRecord.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Holds the same fields that open MaskBltRecord, so code that reads the shared part can treat both
/// records alike.
/// </summary>
internal struct BitBltRecord
{
    public IntEdgeRect Bounds;
    public int DestX;
    public int DestY;
    public int DestWidth;
    public int DestHeight;
    public RasterOperation RasterOperation;
    public int SourceX;
    public int SourceY;
    public AffineMatrix SourceTransform;
    public int SourceBackgroundColor;
    public int SourceUsage;
    public int SourceBitmapInfoOffset;
    public int SourceBitmapInfoSize;
    public int SourceBitsOffset;
    public uint SourceBitsSize;
}
