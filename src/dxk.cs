/*
 * dxk: an entry of the character and string maps of a TextRendererBase (held only; no member is
 * read).
 */
internal sealed class dxk
{
}
