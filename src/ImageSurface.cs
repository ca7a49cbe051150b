/*
 * A bitmap that pages are drawn into, with the SurfaceRenderer that draws on it (the renderer
 * registers itself here when it is created for the bitmap).
 */
using SkiaSharp;

/// <summary>
/// A bitmap being rendered and its renderer.
/// </summary>
internal sealed class ImageSurface
{
	internal SKBitmap Bitmap;

	internal SurfaceRenderer Renderer;
}
