/*
 * The quantization kind of each tile and component of a tiled image, as a TileBase of names;
 * TileGrid reads it to choose the wavelet filters.
 */

/// <summary>
/// Quantization kind per tile and component.
/// </summary>
internal sealed class GridSource : TileBase
{
	internal GridSource(int tiles, int components, byte kind) : base(tiles, components, kind)
	{
	}
}
