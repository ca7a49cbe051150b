/*
 * CachedProvider: the class CachedProvider.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// value is private, so derived classes cannot read or set it and only supply CreateValue.
/// </summary>
internal abstract class CachedProvider
{
    private ProvidedValue value;
    protected abstract ProvidedValue CreateValue();
}
