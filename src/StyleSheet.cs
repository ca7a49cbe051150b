/*
 * StyleSheet: the style of a VisualControlBase shape (held only; no member is read).
 */
internal sealed class StyleSheet
{
}
