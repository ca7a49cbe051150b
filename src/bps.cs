/*
 * bps: the metrics held by FontFileReader (metrics). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bps
{
}
