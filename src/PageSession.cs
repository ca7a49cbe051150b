/*
 * Per-page rendering session built from a property bag. It holds the reader, animation info, child
 * annotations, resources and several rectangles that start empty. The constructor validates its
 * arguments, registers the root in the reader's page map and, for interactive animations, attaches
 * activation and deactivation handlers to the root.
 */
using System;
using System.Collections.Generic;

internal sealed partial class PageSession : DocumentRenderer
{
    private PdfReader reader;
    private bool loaded;
    private PdfDocumentBase animation;
    private ChildLayout layout;
    private Dictionary<long, NodeValue> valueCache;
    private HashSet<ValueList> visitedLists;
    
    internal List<Annotation> children = new List<Annotation>();
    private List<PropertyBag> resources = new List<PropertyBag>();
    private object cssRules;
    /// <summary>
    /// The rectangles start as Rect.Empty and the origin as FloatPoint.Origin, not as default
    /// structs.
    /// </summary>
    private Rect bounds = Rect.Empty;
    private AssetIndex assetIndex = AssetIndex.Default;
    private Rect contentArea = Rect.Empty;
    private Rect clipArea = Rect.Empty;
    private Rect marginArea = Rect.Empty;
    private Rect viewArea = Rect.Empty;
    private FloatPoint origin = FloatPoint.Origin;
    private ValueList values = new ValueList();

    internal bool IsProcessing;
    private List<object> pendingItems;
    private List<SceneNode> sceneNodes;
    internal List<ReviewPanel> ReviewPanels;
    private EventHandler changed;
    
    internal PageSession(PdfDocumentBase animationInfo, PdfReader pdfReader, PropertyBag properties) : base(properties)
    {
        // animationInfo is checked before pdfReader, so when both are null the animation argument
        // is the one reported.
        if (animationInfo == null)
            throw new ArgumentNullException(StringLookup.Get(-1029563450));
        
        if(pdfReader == null)
            throw new ArgumentNullException(StringLookup.Get(-1029563405));
        
        animation = animationInfo;
        reader = pdfReader;
        // The root is added with a null value only when it is absent, so an existing entry for the
        // same root is kept.
        if (!pdfReader.GetPageMap().ContainsKey(GetRoot()))
            pdfReader.GetPageMap().Add(GetRoot(), null);

        // Handlers are attached only when IsInteractive is true; otherwise this constructor wires
        // neither OnItemActivated nor OnItemDeactivated.
        if (animation.IsInteractive())
        {
            GetRoot().AddActivatedHandler(new ItemActivatedHandler(OnItemActivated));
            GetRoot().AddDeactivatedHandler(new ItemActivatedHandler(OnItemDeactivated));
        }
    }

    /// <summary>
    /// The document the page belongs to.
    /// </summary>
    internal PdfDocumentBase GetDocument()
    {
        return animation;
    }

    /// <summary>
    /// The page's MediaBox, inherited through the page tree; Rect.Empty when there is none.
    /// </summary>
    internal Rect GetMediaBox()
    {
        return ReadBox("MediaBox");
    }

    /// <summary>
    /// The page's CropBox, inherited through the page tree; Rect.Empty when there is none.
    /// </summary>
    internal Rect GetCropBox()
    {
        return ReadBox("CropBox");
    }

    /// <summary>
    /// The visible rectangle: the CropBox clipped to the MediaBox, or the MediaBox when the page
    /// has no CropBox.
    /// </summary>
    internal Rect GetVisibleBox()
    {
        Rect media = GetMediaBox();
        Rect crop = GetCropBox();
        if (crop == Rect.Empty)
        {
            return media;
        }
        if (media == Rect.Empty)
        {
            return crop;
        }
        float left = Math.Max(crop.GetX(), media.GetX());
        float bottom = Math.Max(crop.GetY(), media.GetY());
        float right = Math.Min(crop.GetX() + crop.GetWidth(), media.GetX() + media.GetWidth());
        float top = Math.Min(crop.GetY() + crop.GetHeight(), media.GetY() + media.GetHeight());
        return Rect.FromEdges(left, bottom, Math.Max(left, right), Math.Max(bottom, top));
    }

    /// <summary>
    /// A box entry of the page read as a rectangle; a missing or short array gives Rect.Empty.
    /// </summary>
    private Rect ReadBox(string key)
    {
        ValueList box = PdfReader.Resolve(GetRoot().GetInherited(reader, key, "Parent")) as ValueList;
        return box != null && box.Count() > 3 ? box.ToRect() : Rect.Empty;
    }

    /// <summary>
    /// The annotations of the page.
    /// </summary>
    internal List<Annotation> GetAnnotations()
    {
        return children;
    }

    /// <summary>
    /// Runs before the page dictionary is written: each annotation of the page that /Annots does
    /// not list yet is added to it.
    /// </summary>
    private void OnItemActivated(object sender, ReportEventArgs e)
    {
        IsProcessing = true;
        ValueList annots = PdfReader.Resolve(GetRoot().Get("Annots")) as ValueList;
        foreach (Annotation child in children)
        {
            PropertyBag dictionary = child.GetDictionary();
            if (dictionary == null)
                continue;
            if (annots == null)
            {
                annots = new ValueList();
                GetRoot().Set("Annots", annots);
            }
            bool listed = false;
            foreach (NodeValue entry in annots)
                listed |= ReferenceEquals(PdfReader.Resolve(entry), dictionary);
            if (!listed)
                annots.Add(dictionary);
        }
    }

    /// <summary>
    /// Runs after the page dictionary is written.
    /// </summary>
    private void OnItemDeactivated(object sender, ReportEventArgs e)
    {
        IsProcessing = false;
    }
}
