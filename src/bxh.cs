/*
 * bxh: the state held by LayoutContext (state). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bxh
{
}
