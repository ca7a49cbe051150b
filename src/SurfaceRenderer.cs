/*
 * Wraps a SkiaSharp surface and canvas that match an image surface's bitmap and registers itself
 * as that image surface's renderer. It also keeps dpi, scale and transparency settings for
 * drawing.
 */
using System;
using SkiaSharp;

/// <summary>
/// Draws on a SkiaSharp surface created for an image surface.
/// </summary>
internal sealed class SurfaceRenderer : IDisposable
{
    #region Class Fields

    internal SKCanvas Canvas;
    internal SKSurface Surface;
    internal bool IsScaled;
    internal static bool UseHighQuality;
    internal bool IsTransparent;
    private float dpiX = 96f;
    private int pageIndex = -1;
    internal double PointScale = 1.3333333333333333;
    private float dpiY = 96f;

    #endregion

    public SurfaceRenderer(ImageSurface imageSurface)
    {
        // The surface uses the same image info as the bitmap, so it has the same size and color
        // type.
        Surface = SKSurface.Create(imageSurface.Bitmap.Info);
        Canvas = Surface.Canvas;
        imageSurface.Renderer = this;
    }

    /// <summary>
    /// The canvas is disposed before the surface, and both are set to null, so calling Dispose
    /// again does nothing more.
    /// </summary>
    public void Dispose()
    {
        if (Canvas != null)
        {
            Canvas.Dispose();
        }
        Canvas = null;

        if (Surface != null)
        {
            Surface.Dispose();
        }
        Surface = null;
    }
}
