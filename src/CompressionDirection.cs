/// <summary>
/// Direction of a compression stream: compressing written data or decompressing read data.
/// </summary>
internal enum CompressionDirection
{
	Compress,
	Decompress
}
