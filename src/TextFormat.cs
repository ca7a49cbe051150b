/// <summary>
/// Text format setting; Default is the one every user of it starts from.
/// </summary>
internal enum TextFormat
{
	Default
}
