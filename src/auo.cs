/*
 * auo: the owner an Archive entry is bound to (held only; no member is read).
 */
internal sealed class auo
{
}
