/*
 * The precinct sizes of each tile and component of a tiled image, as read from its headers; it
 * keeps the decomposition levels (a TileLoader) the sizes are given for.
 */

/// <summary>
/// Precinct sizes per tile and component.
/// </summary>
internal sealed class CompositeBuffer : TileBase
{
	private TileLoader levels;

	internal CompositeBuffer(int tiles, int components, byte kind, TileLoader levels) : base(tiles, components, kind)
	{
		this.levels = levels;
	}
}
