/// <summary>
/// Holds per-instance text layout state: source strings, runs and widths, measured bounds and line
/// height, line break positions with the visible line range, and selection and caret positions. The
/// constructor only hands the RenderContext5 to the base class.
/// </summary>
internal sealed class EditableTextLayout : ConfigSource
{
   private string[] texts;
   private TextRun[] runs;
   private float[] widths;
   private bool isDirty;
   private bool isWrapped;
   /// <summary>
   /// Starts at -1, below any valid index, until it is assigned.
   /// </summary>
   private int hoverIndex = -1;
   private ViewHost fontFace;
   private AssetIndex assetIndex;
   /// <summary>
   /// The three cached line values start at -1, below any valid position, until they are set.
   /// </summary>
   private int cachedLine = -1;
   private int cachedStart = -1;
   private int cachedEnd = -1;
   private ContentGraphics layoutEngine;
   private Rect bounds;
   private bool isMeasured;
   private float lineHeight;
   private int[] lineBreaks;
   private int firstLine;
   private int lastLine;
   private int lineCount;
   private int selectionStart;
   private int selectionLength;
   private int caretIndex;

   internal EditableTextLayout(RenderContext5 context)
      : base(context)
   {
   }

   private sealed class LayoutState
   {
      public ViewHost fontFace;
      public Rect colorBrush;
      public bool isCached;
      public int cachedStart;
      public int cachedEnd;
   }

   /// <summary>
   /// The item placed by this source: its view host at its bounds.
   /// </summary>
   protected override PositionedItem BuildResult(dpk context)
   {
      return new PositionedItem(fontFace, bounds);
   }
}
