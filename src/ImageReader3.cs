/*
 * A source of image tiles: how many colour components and dimensions it has and where its origin
 * lies.
 */

/// <summary>
/// A source of image tiles.
/// </summary>
internal interface ImageReader3
{
	int GetComponentCount();

	int GetDimensionCount();

	int GetOriginX();

	int GetOriginY();
}
