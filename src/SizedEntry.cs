/*
 * SizedEntry: the struct SizedEntry.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal struct SizedEntry
{
    public PackedSize Size;
    public int Index;
}
