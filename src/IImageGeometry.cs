/*
 * The geometry of a tiled image source: the image size, the size and upper-left offset of each
 * component, and (with ITiledImageSource, which extends it) tile count and origin. LayerBase passes
 * every call on to the source it wraps.
 */

/// <summary>
/// Geometry of a tiled image source.
/// </summary>
internal interface IImageGeometry
{
	int GetWidth();

	int GetHeight();

	int GetTileWidth(int component);

	int GetTileHeight(int component);

	int GetPaddingX(int component);

	int GetPaddingY(int component);
}
