/*
 * Document renderer built on a new PropertyBag; the constructor then runs MarkAsPage before the instance
 * is returned.
 */
#pragma warning disable CS1591

using System;

internal sealed class ViewHost : DocumentRenderer, IPdfCanvas
{
    /// <summary>
    /// The engine page this page object stands for, when it is one.
    /// </summary>
    internal PageContent Page;

    internal EnumerableList Model;
    private ContentResourceMap resources;
    internal bool isLoaded;
    internal bool isDirty;
    private System.EventHandler changed;
    public ViewHost() : base(new PropertyBag())
    {
        this.MarkAsPage();
    }

    /// <summary>
    /// The section (page tree node) the page belongs to; null until the page is added to one.
    /// </summary>
    internal EnumerableList sip()
    {
        return Model;
    }

    /// <summary>
    /// The generated document that owns the page's section, or null.
    /// </summary>
    internal GeneratedPdfDocument GetGeneratedDocument()
    {
        return sip()?.GetDocument() as GeneratedPdfDocument;
    }

    /// <summary>
    /// The loaded document that owns the page's section, or null.
    /// </summary>
    internal PdfDocumentBase GetLoadedDocument()
    {
        return sip()?.GetDocument() as LoadedPdfDocument;
    }

    /// <summary>
    /// Marks the new dictionary as a page.
    /// </summary>
    private void MarkAsPage()
    {
        GetRoot()["Type"] = new NormalizedString("Page");
    }

    /// <summary>
    /// The page while it can still be laid out again: no content drawn on it yet; otherwise null.
    /// </summary>
    internal PageContent GetQueueWriter()
    {
        return Page != null && Page.Content.Length == 0 ? Page : null;
    }

    AssetIndex IPdfCanvas.GetSize()
    {
        return Page != null ? Page.Size : GetSize();
    }

    /// <summary>
    /// The section the page belongs to (its settings), as GetViewer hands it to destinations.
    /// </summary>
    internal EnumerableList GetViewer()
    {
        return Model;
    }
}
