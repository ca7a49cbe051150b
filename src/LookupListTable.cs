/*
 * The lookup list of a layout table: the substitution or positioning lookups.
 */
internal sealed class LookupListTable
{
}
