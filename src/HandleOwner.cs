/*
 * HandleOwner: the object that owns a native handle of a HandleEntry (held only, like HandleRef's
 * wrapper).
 */
internal sealed class HandleOwner
{
}
