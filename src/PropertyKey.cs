/*
 * PropertyKey: the key a ValueHolder belongs to, given by IKeyProvider.GetKey (held only; no member
 * is read).
 */
internal sealed class PropertyKey
{
}
