/*
 * PageImage: a rendered page image, the argument of PageRenderer.BytesExporter. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class PageImage
{
}
