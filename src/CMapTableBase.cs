/*
 * Base of the character map tables read from a font.
 */
internal abstract class CMapTableBase
{
}
