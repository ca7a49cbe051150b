/*
 * cso: the source LayoutEngine2 is built from. No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class cso
{
}
