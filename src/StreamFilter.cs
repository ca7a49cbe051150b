/// <summary>
/// Stream filters: DCTDecode 0, FlateDecode 1.
/// </summary>
internal enum StreamFilter
{
	DCTDecode,
	FlateDecode
}
