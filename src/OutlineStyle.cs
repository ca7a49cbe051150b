/*
 * OutlineStyle: the outline style of a TextStyle4 (held only; no member is read).
 */
internal sealed class OutlineStyle
{
}
