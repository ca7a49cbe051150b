/*
 * Common base of the things a canvas draws into: a page's content (PageContent) and a template's
 * options (TemplateOptions). PdfPage and PdfTemplate hand theirs out as this type.
 */
internal abstract class ContentBase
{
}
