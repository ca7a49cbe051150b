/*
 * ContentRecord: the struct ContentRecord.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal struct ContentRecord
{
    public PackedSize Size;
    public int Type;
    public int Flags;
    public int Count;
    public IntEdgeRect Bounds;
    public int Reserved;
}
