/*
 * LookupTable2: the lookup table of a FileSource (held only; no member is read).
 */
internal sealed class LookupTable2
{
}
