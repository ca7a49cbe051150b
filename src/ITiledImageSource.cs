/*
 * A source of image tiles (an IImageGeometry): how many colour components and dimensions it has and where its origin
 * lies.
 */

/// <summary>
/// A source of image tiles.
/// </summary>
internal interface ITiledImageSource : IImageGeometry
{
	int GetComponentCount();

	int GetDimensionCount();

	int GetOriginX();

	int GetOriginY();
}
