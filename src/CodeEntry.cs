/*
 * One entry of a segment run, kept beside its code.
 */
internal struct CodeEntry
{
}
