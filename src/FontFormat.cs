/// <summary>
/// Font formats, TrueType as 0 or OpenType as 1.
/// </summary>
internal enum FontFormat
{
	TrueType,
	OpenType
}
