/*
 * edq: base of the entries that EntryComparer orders (crx).
 */
internal abstract class edq
{
}
