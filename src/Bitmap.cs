/*
 * Bitmap: the signed content bytes of a signature (not an image): ImageLoader builds one from the
 * octets of the signed data and SignatureContext keeps one. It keeps the bytes it is given; no other
 * member of it is used in this code.
 */
internal sealed class Bitmap
{
	private readonly byte[] content;

	internal Bitmap(byte[] content)
	{
		this.content = content;
	}
}
