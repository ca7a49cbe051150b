internal sealed partial class SessionHandle : System.IDisposable
{
  private ImageReader reader;
  
  private ImageSurface surface;
  
  private Rect bounds;
  
  private int pageCount;
  
  private string name;
  
  private TextLayer textLayer;
  
  private bool started;
  
  private bool completed;
  
  internal bool Ready;
  
  internal bool Busy;
  
  internal bool Paused;
  
  private XmlDocumentReader xmlReader;
  
  internal float Speed;
  
  internal dak Layout;
  
  private System.IO.Stream stream;
  
  internal bool Flushed;
  
  internal Rect Target;
  
  internal bool Enabled;
  
  internal ParserState Mode;
  
  internal string[] Names;
  
  /// <summary>
  /// Flag for disposal state, presumably read by noh.
  /// </summary>
  private bool disposed;
  
  public void Dispose()
  {
    // Disposes through noh(true) and then suppresses finalization, so the finalizer does not
    // repeat the cleanup.
    this.noh(true);
    
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Closes the session's stream once; later calls do nothing.
  /// </summary>
  private void noh(bool disposing)
  {
    if (this.disposed)
    {
      return;
    }
    if (disposing && this.stream != null)
    {
      this.stream.Dispose();
    }
    this.stream = null;
    this.disposed = true;
  }
}
