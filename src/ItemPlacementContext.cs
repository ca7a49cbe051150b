/// <summary>
/// Mutable state for placing one item of a source document: the constructor keeps the document and
/// the export options it returns, and every other internal field is written directly by the code
/// that uses the context. Two nested holders carry the item's placed rectangle and its name, label
/// and formatting.
/// </summary>
internal sealed class ItemPlacementContext
{
  private readonly PdfExportOptions options;
  private readonly PdfElementBase source;
  internal LoadedPdfDocument pageStream;
  internal DocumentEngine renderer;
  internal byte[] imageBytes;
  internal string imagePath;
  internal ItemInfo itemInfo;
  internal DocumentSource pageSettings;
  internal AccessibilityMode sizeSpec;
  internal bool isLocked;
  internal ImageSource imageSource;
  internal bool isHighlighted;
  internal bool isSelected;
  internal bool isWrapping;
  internal bool isVisible;
  internal HAlign horizontalAlign;
  internal VerticalAlignment verticalAlign;
  internal bool isDirty;

  /// <summary>
  /// Wrapping and visibility start true and alignment starts centred on both axes; every other flag
  /// starts false and every other reference starts null.
  /// </summary>
  internal ItemPlacementContext(PdfElementBase document)
  {
    this.isWrapping = true;
    this.isVisible = true;
    this.horizontalAlign = HAlign.Center;
    this.verticalAlign = VerticalAlignment.Middle;
    this.source = document;
    // The options are fetched from the document once, here, and kept in a readonly field.
    this.options = document.GetExportOptions();
  }

  /// <summary>
  /// Edges and size are stored separately, and nothing here keeps Width equal to Right minus Left,
  /// so whoever fills this must set all of them consistently.
  /// </summary>
  internal sealed class PlacedItem
  {
    public DocumentRenderer Item;
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
    public float Width;
    public float Height;
  }

  internal sealed class ItemInfo
  {
    internal string Name;
    internal string Label;
    internal TextFormat textFormat;
    internal EncryptionKeyLength itemFormat;
    internal FillStyle fillStyle;
  }
}
