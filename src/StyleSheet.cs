/*
 * StyleSheet: the style of a ShapeBase3 shape (held only; no member is read).
 */
internal sealed class StyleSheet
{
}
