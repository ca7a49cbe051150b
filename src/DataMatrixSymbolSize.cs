/*
 * DataMatrixSymbolSize: one ECC 200 symbol size of a Data Matrix (DataMatrixBarcode): the symbol's rows and columns, the size
 * of one data region, the data and error-correction codewords and the number of interleaved
 * Reed-Solomon blocks (ISO/IEC 16022, table 7).
 */
internal sealed class DataMatrixSymbolSize
{
	internal readonly int Rows;
	internal readonly int Columns;
	internal readonly int RegionRows;
	internal readonly int RegionColumns;
	internal readonly int DataCodewords;
	internal readonly int EccCodewords;
	internal readonly int Blocks;

	internal DataMatrixSymbolSize(int rows, int columns, int regionRows, int regionColumns, int dataCodewords, int eccCodewords, int blocks)
	{
		Rows = rows;
		Columns = columns;
		RegionRows = regionRows;
		RegionColumns = regionColumns;
		DataCodewords = dataCodewords;
		EccCodewords = eccCodewords;
		Blocks = blocks;
	}
}
