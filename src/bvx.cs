/*
 * bvx: the owner held by LayoutOptions (owner). No member of it is called in this code, so it
 * holds nothing yet.
 */
internal sealed class bvx
{
}
