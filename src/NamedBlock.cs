/*
 * Hands the reader, offset, kind and metrics to the base list host, then calls ReadTable.
 */
#pragma warning disable
internal sealed class NamedBlock : ListHost
{
	internal NamedBlock(BinaryStringReader reader, int offset, byk kind, FontMetrics metrics)
		: base(reader, offset, kind, metrics)
	{
		ReadTable();
	}
}
