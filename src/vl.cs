/*
 * vl: the value type of FontFileReader's six int-keyed maps (character, glyph, unicode, code,
 * extra and fallback). Nothing fills those maps or reads an entry yet, so it holds no members.
 */
internal sealed class vl
{
}
