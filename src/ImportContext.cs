/*
 * ImportContext: the import state a PartSettings keeps for its named part. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class ImportContext
{
}
