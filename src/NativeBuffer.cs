/*
 * NativeBuffer: the struct NativeBuffer.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal struct NativeBuffer
{
    public int Size;
    public nint Pointer;
    public int Count;
    public nint Buffer;
    public nint Context;
}
