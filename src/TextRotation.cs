/// <summary>
/// Text rotations with decimal values 0, 90, 180, 270 and 315.
/// </summary>
internal enum TextRotation
{
	LeftToRight = 0,
	BottomToTop = 0x5A,
	RightToLeft = 0xB4,
	TopToBottom = 0x10E,
	TopLeftToBottomRight = 0x13B
}
