/*
 * czh: the context of an ItemList2 (held only; no member is read).
 */
internal sealed class czh
{
}
