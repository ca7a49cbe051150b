/*
 * ControlBase3: the interface ControlBase3.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface ControlBase3
{
    bool Matches(ControlBase3 other);
    Resources GetResources();
    void SetResources(Resources resources);
}
