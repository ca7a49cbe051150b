/*
 * byk: the kind of a font table list, passed to the ListHost constructor (NamedBlock) and kept
 * there. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class byk
{
}
