/*
 * Base of the component-transform option (ProfileParser): a TileBase whose values are the
 * transform names per tile.
 */

/// <summary>
/// Component-transform option per tile.
/// </summary>
internal abstract class bqr : TileBase
{
	internal bqr(int tiles, int components, byte kind) : base(tiles, components, kind)
	{
	}
}
