/*
 * The script list of a layout table: the scripts and language systems it has features for.
 */
internal sealed class ScriptListTable
{
}
