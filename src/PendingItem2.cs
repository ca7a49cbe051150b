/*
 * PendingItem2: an item waiting in a PendingQueue (held only; no member is read).
 */
internal sealed class PendingItem2
{
}
