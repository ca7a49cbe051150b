/*
 * PropertyAccessor: the class PropertyAccessor.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal abstract class PropertyAccessor
{
    internal abstract void SetValue(PropertyOwner owner, string value);
    internal abstract void AppendValue(PropertyOwner owner, string value);
    internal abstract string SetValue(PropertyOwner owner);
}
