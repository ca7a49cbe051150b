/// <summary>
/// Text alignment choices: Left, Center, Right, Justify.
/// </summary>
internal enum TextAlignment
{
	Left,
	Center,
	Right,
	Justify
}
