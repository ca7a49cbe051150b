/*
 * Font style bits marked [Flags], so Bold | Italic is 3 and Regular, 0, means no bit is set.
 */
using System;

[Flags]
internal enum FontStyleFlags
{
	Regular = 0x0,
	Bold = 0x1,
	Italic = 0x2,
	Underline = 0x4,
	Strikeout = 0x8
}
