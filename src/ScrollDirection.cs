/// <summary>
/// Scroll directions: Row, Column, Both, and None as the last value, 3.
/// </summary>
internal enum ScrollDirection
{
	Row,
	Column,
	Both,
	None
}
