/*
 * NativeEntry: the struct NativeEntry.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal struct NativeEntry
{
    public NativeValue Value;
    public int Index;
    public uint Flags;
}
