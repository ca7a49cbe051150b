/*
 * bek: the font held by TextOptions (font). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bek
{
}
