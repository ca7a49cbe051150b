/*
 * axd: the horizontal alignment of a TextRendererBase; it starts at Center.
 */
internal enum axd
{
	Center
}
