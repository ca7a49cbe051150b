/*
 * A source of image tiles (an IMarkup): how many colour components and dimensions it has and where its origin
 * lies.
 */

/// <summary>
/// A source of image tiles.
/// </summary>
internal interface ITiledImageSource : IMarkup
{
	int GetComponentCount();

	int GetDimensionCount();

	int GetOriginX();

	int GetOriginY();
}
