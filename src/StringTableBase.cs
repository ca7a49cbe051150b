/*
 * Base of the font tables that hold a list of strings.
 */
internal abstract class StringTableBase
{
}
