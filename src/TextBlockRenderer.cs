internal sealed partial class TextBlockRenderer : TextRendererBase
{
  public TextBlockRenderer()
  {
    this.nla();
    
    this.gul(true);
  }
  
  /// <summary>
  /// Runs the default setup (nla, then gul(true)) first, then passes the text to znf.
  /// </summary>
  public TextBlockRenderer(string text) : this()
  {
    this.znf(text);
  }
}
