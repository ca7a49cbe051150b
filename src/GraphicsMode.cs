/// <summary>
/// Graphics modes numbered 1 and 2, so the default value 0 matches no member.
/// </summary>
internal enum GraphicsMode
{
	GM_COMPATIBLE = 1,
	GM_ADVANCED
}
