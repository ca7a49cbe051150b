/*
 * ColorScheme2: the colour scheme of a DocumentWriter (held only; no member is read).
 */
internal sealed class ColorScheme2
{
}
