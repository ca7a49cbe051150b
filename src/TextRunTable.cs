/// <summary>
/// Sized font table pairing TextRun entries with 16-bit offsets.
/// </summary>
internal sealed class TextRunTable : SizedTableBase
{
	private TextRun[] runs;

	private short[] runOffsets;
}
