/// <summary>
/// Background modes, TRANSPARENT as 1 and OPAQUE as 2, so 0 matches no member.
/// </summary>
internal enum BackgroundMode
{
	TRANSPARENT = 1,
	OPAQUE
}
