/*
 * CodeBlockBase: the base of CodedCodeBlock (a coded code-block, filled by StreamAnalyzer.ProcessTile): its
 * row and column in the subband (aeyv, aeyu), its missing bit-planes (aeyw), which
 * CodedCodeBlock.ToString writes first, and its coded data.
 */
internal abstract class CodeBlockBase
{
	public int aeyv;

	public int aeyu;

	public int aeyw;

	/// <summary>The code-block's coded data.</summary>
	public byte[] Data;
}
