/*
 * Frame: one entry of the five-level frame array of a StreamAnalyzer. No member of it is called
 * in this code, so it holds nothing yet.
 */
internal sealed class Frame
{
}
