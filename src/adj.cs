/*
 * adj: the settings part of a ResourceBag (held only; no member is read).
 */
internal sealed class adj
{
}
