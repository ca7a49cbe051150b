/*
 * Glyphs: the glyphs a StyledItem (ItemTypes.cs) draws beside its positions. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class Glyphs
{
}
