/// <summary>
/// Type of a DEFLATE block, as the two BTYPE bits give it.
/// </summary>
internal enum DeflateBlockType
{
	Uncompressed,
	Static,
	Dynamic
}
