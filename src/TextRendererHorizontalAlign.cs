/*
 * TextRendererHorizontalAlign: the horizontal alignment of a TextRendererBase; it starts at Center.
 */
internal enum TextRendererHorizontalAlign
{
	Center
}
