/*
 * FontMetricsEntry: the value of the static font metrics table of TextMetrics2, keyed by FontKey.
 * No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class FontMetricsEntry
{
}
