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

  /// <summary>
  /// Setup of a text block: several lines, read-only.
  /// </summary>
  private void nla()
  {
    this.IsMultiline = true;
    this.IsReadOnly = true;
  }
}
