/*
 * StyleBlock: the style block a StyleParser is working on (held only; no member is read).
 */
internal sealed class StyleBlock
{
}
