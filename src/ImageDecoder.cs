/*
 * ImageDecoder: reads the pixel size of encoded image bytes (PNG, JPEG, GIF, BMP, WebP) through
 * SkiaSharp's codec.
 */
using SkiaSharp;

/// <summary>
/// Reads the size of encoded images.
/// </summary>
internal static class ImageDecoder
{
	/// <summary>
	/// The width and height in pixels of the encoded image, or 0 and 0 when the bytes are no image
	/// the codec knows.
	/// </summary>
	internal static void GetImageSize(byte[] data, out float width, out float height)
	{
		width = 0f;
		height = 0f;
		if (data == null || data.Length == 0)
		{
			return;
		}
		using (SKData bytes = SKData.CreateCopy(data))
		using (SKCodec codec = SKCodec.Create(bytes))
		{
			if (codec != null)
			{
				width = codec.Info.Width;
				height = codec.Info.Height;
			}
		}
	}
}
