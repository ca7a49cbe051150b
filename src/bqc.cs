/*
 * bqc: the fill pattern held by RenderSettings (fillPattern). No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class bqc
{
}
