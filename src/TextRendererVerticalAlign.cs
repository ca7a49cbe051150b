/*
 * TextRendererVerticalAlign: the vertical alignment of a TextRendererBase; it starts at Bottom.
 */
internal enum TextRendererVerticalAlign
{
	Bottom
}
