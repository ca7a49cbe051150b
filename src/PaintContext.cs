/*
 * PaintContext: what PaintOperation.Execute paints against. No member of it is called in this code,
 * so it holds nothing yet.
 */
internal sealed class PaintContext
{
}
