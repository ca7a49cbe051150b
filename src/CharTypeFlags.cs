/// <summary>
/// Character class bits, one per member in 16 bits, so they can be OR'ed together, for example
/// C1_UPPER | C1_ALPHA = 0x101.
/// </summary>
internal enum CharTypeFlags : ushort
{
	C1_UPPER = 0x1,
	C1_LOWER = 0x2,
	C1_DIGIT = 0x4,
	C1_SPACE = 0x8,
	C1_PUNCT = 0x10,
	C1_CNTRL = 0x20,
	C1_BLANK = 0x40,
	C1_XDIGIT = 0x80,
	C1_ALPHA = 0x100
}
