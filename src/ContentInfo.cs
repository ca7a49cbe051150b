/*
 * ContentInfo: the content description a ContentItem ties to a IntEdgeRect reference and a content index.
 * No member of it is used in this code, so it holds nothing yet.
 */
internal sealed class ContentInfo
{
}
