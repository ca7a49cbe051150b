/*
 * PageLinkTarget: what a DocumentReader keeps in its PageLink field (released by Dispose). No
 * member of it is called in this code, so it holds nothing yet.
 */
internal sealed class PageLinkTarget
{
}
