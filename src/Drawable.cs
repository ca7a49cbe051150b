internal sealed partial class Drawable
{
  private bool visible;
  
  private DockStyle dock;
  
  private bnt style;
  
  private ContentStream3 content;
  
  private Edge edge;
  
  private FloatPoint origin;
  
  private Stylesheet stylesheet;
  
  public Drawable(float left, float top, float width, float height)
  {
    // Position is applied through nre and nrf, and the size goes into a new ContentStream3.
    this.nre(left);
    
    this.nrf(top);
    
    this.content = new ContentStream3(width, height);
  }
  
  public Drawable(float left, float top, float width, float height, ViewHost host)
  {
    this.nre(left);
    
    this.nrf(top);
    
    this.content = new ContentStream3(width, height);
    
    // The animation info is forwarded only when both the content and host.ammg() are non-null. The
    // cast to AnimationInfo throws if ammg returns another type.
    if (this.content.yrt() != null)
    {
      if (host.ammg() != null)
      {
        this.content.yrt().pqj((AnimationInfo)host.ammg());
      }
    }
    
    // This call dereferences host and host.ammg() without the checks above, so both must be
    // non-null.
    this.alcs().pqj(host.ammg().amvy());
  }
}
