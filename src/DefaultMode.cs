/// <summary>
/// Mode enum with a single member, Standard, valued 0.
/// </summary>
internal enum DefaultMode
{
	Standard
}
