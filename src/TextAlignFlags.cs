/// <summary>
/// Text alignment bits: the zero-valued members are defaults, found only by the absence of other
/// bits; TA_CENTER is 6 and contains the TA_RIGHT bit, so 6 &amp; 2 gives 2.
/// </summary>
internal enum TextAlignFlags
{
	TA_NOUPDATECP,
	TA_UPDATECP,
	TA_LEFT = 0,
	TA_RIGHT = 2,
	TA_CENTER = 6,
	TA_TOP = 0,
	TA_BOTTOM = 8,
	TA_BASELINE = 0x18,
	TA_RTLREADING = 0x100
}
