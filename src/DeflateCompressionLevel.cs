/// <summary>
/// Compression levels for the Flate writer: no compression, fastest, the default balance and the
/// smallest output.
/// </summary>
internal enum DeflateCompressionLevel
{
	None,
	Fast,
	Default,
	Best
}
