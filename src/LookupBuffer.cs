/*
 * The wavelet synthesis filters of each tile and component of a tiled image, as read from its headers.
 */

/// <summary>
/// Synthesis filters per tile and component.
/// </summary>
internal sealed class LookupBuffer : TileBase
{
	internal LookupBuffer(int tiles, int components, byte kind) : base(tiles, components, kind)
	{
	}
}
