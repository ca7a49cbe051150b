/*
 * How a path builder fills its paths. Normal is the only mode its callers use, and it is the
 * builder's default.
 */
internal enum PathFillMode
{
	Normal
}
