/*
 * The abstract base of the internal documents (PdfDocument2, a loaded PDF, and PdfDocument3, a
 * generated one). Despite its name it holds no animation data: readers, ciphers and pages keep a
 * reference to the document they belong to under this type. FrameInfo is the per-document state a
 * cipher keeps a reference to.
 */
internal abstract class AnimationInfo
{
	internal sealed class FrameInfo
	{
	}
}
