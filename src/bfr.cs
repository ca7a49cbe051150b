/*
 * bfr: the fonts part of a ResourceBag (held only; no member is read).
 */
internal sealed class bfr
{
}
