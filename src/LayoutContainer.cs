/*
 * Holds one node of a layout tree. It has links to a parent, a next sibling and its child
 * containers, and keeps its own content stream, attribute and style bags, class names, an offset
 * and an origin. Renderers are kept in their own list, separate from the child containers and the
 * pending nodes. Two maps hold text engines, one keyed by engine and one keyed by renderer.
 */
using System.Collections.Generic;

/// <summary>
/// A container of layout nodes with its own content stream.
/// </summary>
internal sealed class LayoutContainer : ColumnSpecBase
{
    #region Class Fields

    private DocumentRenderer renderer;
    private ContentGraphics textEngine;
    internal PdfStreamObject contentStream;
    private TextLayoutContext layoutContext;
    private bool isInitialized;
    private bool isClipped;
    private ColorSpace colorSpace;
    private string name;
    private string tag;
    internal PropertyBag attributes;
    internal PropertyBag resolvedAttributes;
    private object layoutInfo;
    internal bool isHidden;
    private ItemWrapper item;
    private LayoutContainer parent;
    private PdfDocumentBase animation;
    private object renderHint;
    private bool isMeasured;
    internal int depth;
    internal bool isSelected;
    internal ValueList origin;
    internal LayoutContainer nextSibling;
    private bool isFloating;
    private bool isPositioned;
    internal bool isEnabled = true;
    private PropertyBag styles = new PropertyBag();
    /// <summary>
    /// These are renderers; child containers are kept in childNodes instead.
    /// </summary>
    internal List<DocumentRenderer> children = new List<DocumentRenderer>();
    internal ValueList offset = new ValueList();
    internal List<LayoutContainer> childNodes = new List<LayoutContainer>();
    internal List<LayoutContainer> pendingNodes = new List<LayoutContainer>();
    private Dictionary<ContentGraphics, ContentGraphics> engineMap = new Dictionary<ContentGraphics, ContentGraphics>();
    private Dictionary<DocumentRenderer, ContentGraphics> engineByRenderer = new Dictionary<DocumentRenderer, ContentGraphics>();
    internal List<string> classNames = new List<string>();

    #endregion

    /// <summary>
    /// Only the content stream is created here. The renderer, the text engine, the layout context
    /// and the tree links stay null after construction.
    /// </summary>
    internal LayoutContainer()
    {
        isInitialized = true;
        contentStream = new PdfStreamObject();
    }

    /// <summary>
    /// The reference an annotation's optional-content entry holds for this layer: its dictionary
    /// when it was read from one, otherwise the layer itself; made on first use.
    /// </summary>
    internal ItemWrapper GetReference()
    {
        if (item == null)
        {
            item = attributes != null ? new ItemWrapper(attributes) : new ItemWrapper(this);
        }
        return item;
    }
}
