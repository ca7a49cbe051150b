internal sealed partial class Canvas : PaintableBase
{
  /// <summary>
  /// Two-dimensional byte grid, exposed internally.
  /// </summary>
  internal byte[,] Grid;
  
  private dxo[] tables;
  
  private dxo currentTable;
  
  private int[] rowOffsets;
  
  private int[] columnOffsets;
  
  private int length;
  
  private EncodingScheme encoding;
  
  private bqo colorSpace;
  
  private byte[] data;
  
  /// <summary>
  /// The x and y scale and step values all default to 1.
  /// </summary>
  private int scaleX = 1;
  
  private int scaleY = 1;
  
  private int stepX = 1;
  
  private int stepY = 1;
  
  private bool initialized;
  
  public Canvas()
  {
    this.albp();
  }
  
  /// <summary>
  /// Chains to the default constructor so albp runs before the source string is passed to gtl.
  /// </summary>
  public Canvas(string source) : this()
  {
    this.gtl(source);
  }
}
