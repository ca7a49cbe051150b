/*
 * MaskBltRecord: the struct MaskBltRecord.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Starts with exactly the fields of BitBltRecord in the same order, then adds the mask origin, the
/// mask usage, and the offset and size of the mask bitmap header and bits. Each offset and size
/// pair locates a block inside the record's bytes, and only the two bit sizes are uint.
/// </summary>
internal struct MaskBltRecord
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
    public int MaskX;
    public int MaskY;
    public int MaskUsage;
    public int MaskBitmapInfoOffset;
    public int MaskBitmapInfoSize;
    public int MaskBitsOffset;
    public uint MaskBitsSize;
}
