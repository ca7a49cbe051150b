internal sealed partial class TextBlockRenderer : TextRendererBase
{
  public TextBlockRenderer()
  {
    this.InitializeTextBlock();
    
    this.SetAutoFit(true);
  }
  
  /// <summary>
  /// Runs the default setup (InitializeTextBlock, then SetAutoFit(true)) first, then passes the text to SetText.
  /// </summary>
  public TextBlockRenderer(string text) : this()
  {
    this.SetText(text);
  }

  /// <summary>
  /// Setup of a text block: several lines, read-only.
  /// </summary>
  private void InitializeTextBlock()
  {
    this.IsMultiline = true;
    this.IsReadOnly = true;
  }
}
