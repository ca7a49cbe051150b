/// <summary>
/// Sized font table pairing TextRun entries with 16-bit offsets.
/// </summary>
internal sealed class TextRunTable : SizedTableBase
{
	private TextRun[] runs;

	private short[] runOffsets;

	/// <summary>
	/// Bytes of the table: four per run entry (two 16-bit values) and two per extra offset.
	/// </summary>
	internal override uint GetSize()
	{
		return (uint)(runs.Length * 4 + runOffsets.Length * 2);
	}
}
