/*
 * bpq: the images part of a ResourceBag (held only; no member is read).
 */
internal sealed class bpq
{
}
