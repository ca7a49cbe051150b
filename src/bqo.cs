/*
 * bqo: the colour space held by Canvas (colorSpace). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bqo
{
}
