/*
 * cet: the entries ReferenceAnnotation creates and keeps (entries). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class cet
{
}
