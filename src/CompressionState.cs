/*
 * CompressionState: the class CompressionState.
 * (Moved unchanged out of Form.cs, which is not compiled yet.)
 */
internal sealed class CompressionState
{
	private readonly ColumnSource source;

	private uint[] codes;

	private HuffmanNode[] nodes;

	#region PreBuild

	/// <summary>
	/// Only the source is set here; the code and node arrays start null.
	/// </summary>
	public CompressionState(ColumnSource columnSource)
	{
		source = columnSource;
	}

	#endregion
}
