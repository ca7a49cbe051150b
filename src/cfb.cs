/*
 * cfb: one value of a ValueBundle, which takes one, two or four of them (held only; no member is
 * read).
 */
internal sealed class cfb
{
}
