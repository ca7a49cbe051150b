/*
 * czy: an item of an ItemCollection3 (held only; no member is read).
 */
internal sealed class czy
{
}
