/*
 * BoundsRecord: the struct BoundsRecord.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal struct BoundsRecord
{
    public IntEdgeRect Bounds;
}
