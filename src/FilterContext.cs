/*
 * FilterContext: the context ProtocolCodecBase receives and keeps in Context. No member of it is called
 * in this code, so it holds nothing yet.
 */
internal sealed class FilterContext
{
}
