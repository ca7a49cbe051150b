/// <summary>
/// Private item types used in page layout. BoundsSpec and Padding are identical frames of four
/// fixed float edges. LabelItem wraps a rectangle and its text with a builder and options.
/// StyledItem carries glyphs, positions, fill and stroke colours and a line width for a given
/// config. TextBox holds text with its geometry, font, colour, border and bold and italic flags.
/// </summary>
internal static class ItemTypes
{
  private sealed class BoundsSpec : Frame2
  {
    /// <summary>
    /// Readonly, so a frame's edges cannot change after construction.
    /// </summary>
    private readonly float left;
    private readonly float top;
    private readonly float right;
    private readonly float bottom;

    internal BoundsSpec(float left, float top, float right, float bottom)
    {
      this.left = left;
      this.top = top;
      this.right = right;
      this.bottom = bottom;
    }
  }

  private sealed class LabelItem : BaseRow, IBinding
  {
    private readonly PageLayoutBuilder builder;
    private readonly ContentTagInfo config;
    private readonly PdfExportOptions options;
    private readonly Rect bounds;

    internal LabelItem(
      Rect bounds,
      PageLayoutBuilder builder,
      string text,
      PdfExportOptions options)
    {
      this.bounds = bounds;
      this.builder = builder;
      // Each label gets its own new ContentTagInfo holding the text in alternateText, so labels never share a
      // config.
      ContentTagInfo config = new ContentTagInfo();
      config.alternateText = text;
      this.config = config;
      this.options = options;
    }
  }

  private sealed class StyledItem : BindingBase, IBinding
  {
    internal float[] positions;
    internal Glyphs glyphs;
    /// <summary>
    /// Fill and stroke both start from ColorValue.CreateEmpty(), and the line width starts at 1.
    /// </summary>
    internal ColorValue fill = ColorValue.CreateEmpty();
    internal ColorValue stroke = ColorValue.CreateEmpty();
    internal float lineWidth = 1f;
    private readonly ContentTagInfo config;
    private readonly PdfExportOptions options;

    internal StyledItem(ContentTagInfo config, PdfExportOptions options)
    {
      this.config = config;
      this.options = options;
    }
  }

  private sealed class Padding : Frame2
  {
    private readonly float left;
    private readonly float top;
    private readonly float right;
    private readonly float bottom;

    internal Padding(float left, float top, float right, float bottom)
    {
      this.left = left;
      this.top = top;
      this.right = right;
      this.bottom = bottom;
    }
  }

  /// <summary>
  /// Has only the implicit constructor, so text and font start null, geometry starts at zero and
  /// both flags start false.
  /// </summary>
  private sealed class TextBox : Container
  {
    private string text;
    private float x;
    private float y;
    private float width;
    private float height;
    private float fontSize;
    private FontBase font;
    private ColorValue color;
    internal Border2 border;
    internal bool isBold;
    internal bool isItalic;
  }
}
