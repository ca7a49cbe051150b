/*
 * Common base of the one-dimensional wavelet filters of the tiled image codec: the analysis
 * filters (DrawingSurface) and the synthesis filters (DeviceContextBase). Subbands keep their
 * horizontal and vertical filters under this type.
 */

/// <summary>
/// Base of the wavelet filters.
/// </summary>
internal abstract class DrawingPrimitive
{
}
