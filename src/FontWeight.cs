/// <summary>
/// Font weights in steps of 100: 0x64 is 100, 0x190 is 400, 0x2BC is 700 and 0x384 is 900, while
/// FW_DONTCARE is 0.
/// </summary>
internal enum FontWeight
{
	FW_DONTCARE,
	FW_THIN = 0x64,
	FW_EXTRALIGHT = 0xC8,
	FW_LIGHT = 0x12C,
	FW_NORMAL = 0x190,
	FW_MEDIUM = 0x1F4,
	FW_SEMIBOLD = 0x258,
	FW_BOLD = 0x2BC,
	FW_EXTRABOLD = 0x320,
	FW_HEAVY = 0x384
}
