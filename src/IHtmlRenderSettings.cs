/*
 * IHtmlRenderSettings: the interface IHtmlRenderSettings (IRenderSettings).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Every member is a read-only property or a getter, so through this interface the settings can be
/// read but not changed.
/// </summary>
internal interface IHtmlRenderSettings : IRenderSettings
{
    int WebPageWidth
    {
        get;
    }
    int WebPageHeight
    {
        get;
    }
    bool WebPageFixedSize
    {
        get;
    }
    PageMargins GetMargins();
    bool AllowContentHeightResize
    {
        get;
    }
    bool FitWideContent
    {
        get;
    }
    bool ManagedContentTrimming
    {
        get;
    }
    RenderMode GetRenderMode();
}
