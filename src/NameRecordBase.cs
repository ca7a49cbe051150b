/*
 * Base of the records of a font's name table.
 */
internal abstract class NameRecordBase
{
}
