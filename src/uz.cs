/*
 * uz: the JPEG encoder the colour conversion re-encodes converted images with (SkiaSharp).
 */
using System.Runtime.InteropServices;
using SkiaSharp;

/// <summary>
/// Encodes raw samples as a JPEG.
/// </summary>
internal static class uz
{
	/// <summary>
	/// Encodes width × height samples of three bytes each (red, green, blue) as a JPEG of the given
	/// quality (0..100).
	/// </summary>
	internal static byte[] idv(byte[] rgb, int width, int height, int quality)
	{
		byte[] rgba = new byte[width * height * 4];
		for (int i = 0, j = 0; i + 2 < rgb.Length && j < rgba.Length; i += 3, j += 4)
		{
			rgba[j] = rgb[i];
			rgba[j + 1] = rgb[i + 1];
			rgba[j + 2] = rgb[i + 2];
			rgba[j + 3] = 255;
		}
		SKImageInfo info = new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque);
		GCHandle pinned = GCHandle.Alloc(rgba, GCHandleType.Pinned);
		try
		{
			using (SKPixmap pixmap = new SKPixmap(info, pinned.AddrOfPinnedObject(), width * 4))
			using (SKData data = pixmap.Encode(SKEncodedImageFormat.Jpeg, quality))
			{
				return data.ToArray();
			}
		}
		finally
		{
			pinned.Free();
		}
	}
}
