/*
 * RuleEntry: the item type of PageDrawingState.Records and ReportExport.Items. No member of it is used in this
 * code, so it holds nothing yet.
 */
internal sealed class RuleEntry
{
}
