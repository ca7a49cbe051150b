/*
 * cug: the source a RecordSummary was read from (held only; no member is read).
 */
internal sealed class cug
{
}
