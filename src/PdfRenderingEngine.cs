/*
 * Rendering engine as the conversion request hands it on; the public RenderingEngine is cast to it,
 * so both keep the same numbers.
 */
internal enum PdfRenderingEngine
{
	Chromium
}
