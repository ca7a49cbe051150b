/// <summary>
/// Keeps the column table passed in, while the compression state starts at its default.
/// </summary>
internal sealed class ColumnSource
{
	private readonly ColumnTable table;

	private CompressionState compressionState;

	public ColumnSource(ColumnTable sourceTable)
	{
		table = sourceTable;
	}
}
