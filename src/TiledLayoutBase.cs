/// <summary>
/// Sets up the grid geometry for decoding an image one tile at a time. The constructor copies the
/// tile count, paddings, first cell position and cell size from the decoder, and sizes four
/// per-tile arrays to the tile count. It then derives how many cells span each direction and their
/// product. Subclasses handle each tile through ProcessTile, which receives the tile position,
/// component, node, size and a status report to return.
/// </summary>
internal abstract class TiledLayoutBase : axk, aer, IMultiResolutionImageData
{
	private static readonly string[][] names;

	internal RenderTargetSet Surface;

	internal bool[] Filled;

	internal int[] Counts;

	internal bup[] Tiles;

	internal int[] Starts;

	internal int TileCount;

	internal int Columns;

	internal TreeNode[] Cells;

	internal int TopPadding;

	internal int BottomPadding;

	internal int LeftPadding;

	internal int RightPadding;

	internal int FirstCellX;

	internal int FirstCellY;

	internal int[] Widths;

	internal int[] Heights;

	internal int[] Offsets;

	internal int[] Indices;

	internal int CellWidth;

	internal int CellHeight;

	internal int Cols;

	internal int Rows;

	internal int Total;

	internal int Gap;

	internal int Extra;

	internal DataDecoder Source;

	internal int Pass;

	internal int Stage;

	internal float Scale;

	internal float Shift;

	/// <summary>
	/// Processes one tile.
	/// </summary>
	public abstract CodedCodeBlock ProcessTile(int tileX, int tileY, int component, TreeNode node, int width, int height, CodedCodeBlock report);

	internal TiledLayoutBase(DataDecoder decoder, RenderTargetSet targets)
	{
		Surface = targets;
		Source = decoder;
		TileCount = decoder.GetComponentCount();
		Widths = new int[TileCount];
		Heights = new int[TileCount];
		Offsets = new int[TileCount];
		Indices = new int[TileCount];
		TopPadding = decoder.GetWidth();
		BottomPadding = decoder.GetHeight();
		LeftPadding = decoder.GetImageOffsetX();
		RightPadding = decoder.GetImageOffsetY();
		// Passing null to GetTileOrigin returns a coordinate whose row becomes FirstCellX and whose column
		// becomes FirstCellY.
		Coordinate result = decoder.GetTileOrigin(null);
		FirstCellX = result.row;
		FirstCellY = result.column;
		CellWidth = decoder.GetTileWidth();
		CellHeight = decoder.GetTileHeight();
		// This is a ceiling division. If LeftPadding plus TopPadding minus FirstCellX is 100 and
		// CellWidth is 32, then Cols is (100 + 31) / 32 = 4. A zero cell size throws
		// DivideByZeroException.
		Cols = (LeftPadding + TopPadding - FirstCellX + CellWidth - 1) / CellWidth;
		Rows = (RightPadding + BottomPadding - FirstCellY + CellHeight - 1) / CellHeight;
		// Total counts every cell in the grid. For example, 4 columns by 3 rows gives 12.
		Total = Cols * Rows;
	}

	/// <summary>
	/// The number of components (one tile array entry each).
	/// </summary>
	public int GetComponentCount()
	{
		return TileCount;
	}
}
