/*
 * Descriptor: the descriptor of an ObjectRecord (held only; no member is read).
 */
internal sealed class Descriptor
{
}
