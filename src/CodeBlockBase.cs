/*
 * CodeBlockBase: the base of CodedCodeBlock (a coded code-block, filled by StreamAnalyzer.ProcessTile): its
 * row and column in the subband (Row, Column), its missing bit-planes (MissingBitPlanes), which
 * CodedCodeBlock.ToString writes first, and its coded data.
 */
internal abstract class CodeBlockBase
{
	public int Row;

	public int Column;

	public int MissingBitPlanes;

	/// <summary>The code-block's coded data.</summary>
	public byte[] Data;
}
