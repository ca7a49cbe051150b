/// <summary>
/// Pen end-cap bits: round is 0, square 0x100 and flat 0x200, so round is what remains when neither
/// bit is set.
/// </summary>
internal enum LineEndCap
{
	PS_ENDCAP_ROUND = 0,
	PS_ENDCAP_SQUARE = 0x100,
	PS_ENDCAP_FLAT = 0x200
}
