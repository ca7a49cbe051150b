/*
 * HandleWrapper: the struct HandleWrapper.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Wraps one NativeObject reference in a struct, so copying a HandleWrapper copies the reference,
/// not the object.
/// </summary>
internal struct HandleWrapper
{
    public NativeObject Value;
}
