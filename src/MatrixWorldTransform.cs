/// <summary>
/// World transform modes numbered from 1, so the default value 0 matches no member.
/// </summary>
internal enum MatrixWorldTransform
{
	MWT_IDENTITY = 1,
	MWT_LEFTMULTIPLY,
	MWT_RIGHTMULTIPLY
}
