/*
 * The quantization step sizes of each tile and component of a tiled image, as read from its headers.
 */

/// <summary>
/// Quantization step sizes per tile and component.
/// </summary>
internal sealed class PaletteBuffer : TileBase
{
	internal PaletteBuffer(int tiles, int components, byte kind) : base(tiles, components, kind)
	{
	}
}
