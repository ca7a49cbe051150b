/*
 * Base of the tables read from a font file (kerning, glyph lookups, glyph runs, sized tables).
 */
internal abstract class FontTableBase
{
}
