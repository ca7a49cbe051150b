/*
 * IToggle: the interface IToggle.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface IToggle
{
    void SetEnabled(bool enabled);
}
