/*
 * bpt: the paint state held by TilingPattern (paintState). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bpt
{
}
