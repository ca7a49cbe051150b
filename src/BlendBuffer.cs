/*
 * The component transform of each tile of a tiled image, as read from its headers; ProfileParser
 * chooses it from the options when an image is written.
 */

/// <summary>
/// Component transform per tile.
/// </summary>
internal class BlendBuffer : TileBase
{
	internal BlendBuffer(int tiles, int components, byte kind) : base(tiles, components, kind)
	{
	}
}
