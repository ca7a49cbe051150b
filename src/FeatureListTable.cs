/*
 * The feature list of a layout table: the features and the lookups each uses.
 */
internal sealed class FeatureListTable
{
}
