/// <summary>
/// Page transition styles, Split as 0 through Fade as 11.
/// </summary>
internal enum PageTransitionStyle
{
	Split,
	Blinds,
	Box,
	Wipe,
	Dissolve,
	Glitter,
	Replace,
	Fly,
	Push,
	Cover,
	Uncover,
	Fade
}
