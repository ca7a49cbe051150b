/*
 * One bit per pixel over width by height, stored with its palette, code tables and filter
 * parameters.
 */
using System.Collections;

internal sealed class BitMatrix
{
	private int width;

	private int height;

	private int bytesPerRow;

	private BitArray bits;

	private Palette palette;

	private CodeTables codeTables;

	private FilterParams filterParams;

	private LookupTable3 lookupTable = new LookupTable3();

	internal int sliceIndex;

	internal BitMatrix(int c, int x, Palette palette, CodeTables codeTables, FilterParams filterParams)
	{
		width = c;
		height = x;
		this.palette = palette;
		this.codeTables = codeTables;
		this.filterParams = filterParams;
		// Rounds up to whole bytes: a width of 10 gives (10 + 7) >> 3 = 2.
		bytesPerRow = c + 7 >> 3;
		bits = new BitArray(c * x);
	}

	internal int GetWidth()
	{
		return width;
	}

	internal int GetHeight()
	{
		return height;
	}
}
