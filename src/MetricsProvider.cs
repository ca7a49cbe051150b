/*
 * MetricsProvider: the shared provider TextMetrics2 keeps in a static field. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class MetricsProvider
{
}
