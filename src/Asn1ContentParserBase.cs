/*
 * Asn1ContentParserBase: base of the layers that also serve as style sources (LayerWrapper, ScopedProvider).
 */
internal abstract class Asn1ContentParserBase
{
}
