/*
 * IRenderOptions: the interface IRenderOptions.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface IRenderOptions
{
    void Configure(bool enabled);
    void Configure(RenderCallback callback);
    bool GetEnabled();
    void SetEnabled(bool enabled);
    bool GetVisible();
    void SetVisible(bool visible);
    void Configure(ImageOptions options);
    void Configure(FontOptions options);
}
