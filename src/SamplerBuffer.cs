/*
 * The code-block size of each tile and component of a tiled image, as read from its headers.
 */

/// <summary>
/// Code-block size per tile and component.
/// </summary>
internal sealed class SamplerBuffer : TileBase
{
	internal SamplerBuffer(int tiles, int components, byte kind) : base(tiles, components, kind)
	{
	}
}
