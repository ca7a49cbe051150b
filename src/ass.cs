/*
 * ass: the helper Processor creates and keeps (helper). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class ass
{
}
