/*
 * Renders pages to a target using the context's export options, a format rule and an output name.
 * Callers can supply BytesExporter and OnComplete delegates. IsPending, IsEnabled and IsVisible
 * all start true. The nested RenderFrame ties a page document to an index and a region, and
 * RenderPoint places x and y within a frame.
 */
using System;

internal sealed class PageRenderer
{
    private readonly RenderContext context;
    private readonly RenderTarget target;
    private readonly PdfExportOptions exportOptions;
    private readonly string outputName;
    private readonly FormatRule formatRule;
    private RenderCache cache;
    
    internal bool IsPending = true;
    internal bool IsEnabled = true;
    internal Func<PageImage, byte[]> BytesExporter;
    internal Action<LoadedPdfDocument> OnComplete;
    internal bool IsVisible = true;
    
    internal PageRenderer(RenderContext renderContext, RenderTarget renderTarget, FormatRule rule, string name)
    {
        context = renderContext;
        target = renderTarget;
        // The export options come from the context passed in, not from the target.
        exportOptions = renderContext.GetExportOptions();
        formatRule = rule;
        outputName = name;
    }

    private sealed class RenderFrame
    {
        public LoadedPdfDocument Page;
        public int Index;
        public DocumentBuilder Region;
    }

    private sealed class RenderPoint
    {
        public float X;
        public float Y;
        public RenderFrame Frame;
    }
}
