internal sealed partial class Drawable : IPdfCanvas
{
  private bool visible;
  
  private DockStyle dock;
  
  private bnt style;
  
  private FormXObject content;
  
  private Edge edge;
  
  private FloatPoint origin;
  
  private Stylesheet stylesheet;
  
  private bool foreground;
  
  /// <summary>
  /// A drawable at the rectangle's position with its size (a template's bounds).
  /// </summary>
  internal Drawable(Rect bounds) : this(bounds.GetX(), bounds.GetY(), bounds.GetWidth(), bounds.GetHeight())
  {
  }
  
  public Drawable(float left, float top, float width, float height)
  {
    // Position is applied through SetLeft and SetTop, and the size goes into a new FormXObject.
    this.SetLeft(left);
    
    this.SetTop(top);
    
    this.content = new FormXObject(width, height);
  }
  
  public Drawable(float left, float top, float width, float height, ViewHost host)
  {
    this.SetLeft(left);
    
    this.SetTop(top);
    
    this.content = new FormXObject(width, height);
    
    // The animation info is forwarded only when both the content and host.GetGeneratedDocument() are non-null. The
    // cast to PdfDocumentBase throws if GetGeneratedDocument returns another type.
    if (this.content.GetGraphics() != null)
    {
      if (host.GetGeneratedDocument() != null)
      {
        this.content.GetGraphics().SetDocument(host.GetGeneratedDocument());
      }
    }
    
    // This call dereferences host and host.GetGeneratedDocument() without the checks above, so both must be
    // non-null.
    this.GetGraphics().SetColorSpace(host.GetGeneratedDocument().GetColorSpace());
  }

  /// <summary>
  /// Moves the drawable horizontally: its left position.
  /// </summary>
  internal void SetLeft(float left)
  {
    this.origin = new FloatPoint(left, this.origin.GetY());
  }
  
  /// <summary>
  /// Moves the drawable vertically: its top position.
  /// </summary>
  internal void SetTop(float top)
  {
    this.origin = new FloatPoint(this.origin.GetX(), top);
  }
  
  /// <summary>
  /// The graphics engine of the drawable's content.
  /// </summary>
  internal ContentGraphics GetGraphics()
  {
    return this.content.GetGraphics();
  }

  /// <summary>
  /// The drawable is the canvas its elements are drawn on; the canvas size is the content size.
  /// </summary>
  internal IPdfCanvas GetCanvas()
  {
    return this;
  }
  
  AssetIndex IPdfCanvas.GetSize()
  {
    return this.content.GetSize();
  }
  
  internal float GetWidth()
  {
    return this.content.GetSize().GetWidth();
  }
  
  internal void SetWidth(float width)
  {
    this.content.SetSize(new AssetIndex(width, this.GetHeight()));
  }
  
  internal float GetHeight()
  {
    return this.content.GetSize().GetHeight();
  }
  
  internal void SetHeight(float height)
  {
    this.content.SetSize(new AssetIndex(this.GetWidth(), height));
  }
  
  internal Rect GetBounds()
  {
    return new Rect(this.origin.GetX(), this.origin.GetY(), this.GetWidth(), this.GetHeight());
  }
  
  internal void SetBounds(Rect bounds)
  {
    this.SetLeft(bounds.GetX());
    this.SetTop(bounds.GetY());
    this.content.SetSize(new AssetIndex(bounds.GetWidth(), bounds.GetHeight()));
  }
  
  /// <summary>
  /// The side of the page the drawable is docked to.
  /// </summary>
  internal void SetLayoutStyle(DockStyle dock)
  {
    this.dock = dock;
  }
  
  /// <summary>
  /// The edge the docked drawable is held to across the page.
  /// </summary>
  internal void SetLayoutStyle(Edge edge)
  {
    this.edge = edge;
  }
  
  /// <summary>
  /// Whether the drawable is drawn over the page content (true) or under it.
  /// </summary>
  internal bool IsForeground()
  {
    return this.foreground;
  }
  
  internal void SetForeground(bool value)
  {
    this.foreground = value;
  }
}
