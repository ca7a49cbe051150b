/// <summary>
/// Text directions, LeftToRight as 0 through TopToBottom as 3.
/// </summary>
internal enum TextDirection
{
	LeftToRight,
	RightToLeft,
	BottomToTop,
	TopToBottom
}
