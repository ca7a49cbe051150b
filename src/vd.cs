/*
 * vd: the styles part of a ResourceBag (held only; no member is read).
 */
internal sealed class vd
{
}
