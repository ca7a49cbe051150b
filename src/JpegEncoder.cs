/*
 * JpegEncoder: the JPEG encoder the colour conversion re-encodes converted images with (SkiaSharp).
 */
using SkiaSharp;

/// <summary>
/// Encodes raw samples as a JPEG.
/// </summary>
internal static class JpegEncoder
{
	/// <summary>
	/// Encodes width × height samples of three bytes each (red, green, blue) as a JPEG of the given
	/// quality (0..100).
	/// </summary>
	internal static byte[] EncodeRgb(byte[] rgb, int width, int height, int quality)
	{
		using (SKBitmap bitmap = LookupSequences.CreateBitmapFromPixels(rgb, width, height, 3))
		using (SKData data = bitmap.Encode(SKEncodedImageFormat.Jpeg, quality))
		{
			return data.ToArray();
		}
	}
}
