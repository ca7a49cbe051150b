/*
 * bwc: the settings held by SignatureOptions (settings). No member of it is called in this code, so
 * it holds nothing yet.
 */
internal sealed class bwc
{
}
