/*
 * IResourceOwner: the interface IResourceOwner.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface IResourceOwner
{
    bool Matches(IResourceOwner other);
    Resources GetResources();
    void SetResources(Resources resources);
}
