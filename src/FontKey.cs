/*
 * FontKey: the key of TextMetrics2's font metrics table. No member of it is used in this code, so it
 * holds nothing yet.
 */
internal sealed class FontKey
{
}
