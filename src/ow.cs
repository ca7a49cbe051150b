/*
 * ow: the items of a Layout's list and the shape PageDrawingState keeps; no member is read, so it holds
 * none.
 */
internal sealed class ow
{
}
