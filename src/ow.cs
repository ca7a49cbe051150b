/*
 * ow: the items of a Layout's list and the shape RenderState2 keeps; no member is read, so it holds
 * none.
 */
internal sealed class ow
{
}
