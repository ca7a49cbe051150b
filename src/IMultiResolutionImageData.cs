/*
 * A multi-resolution source of image data in the tiled image decoder; callers ask it for its number
 * of components. FilterBase passes the question on to the source it wraps.
 */

/// <summary>
/// Multi-resolution image data.
/// </summary>
internal interface IMultiResolutionImageData
{
	/// <summary>
	/// The number of components.
	/// </summary>
	int GetComponentCount();
}
