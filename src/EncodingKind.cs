/*
 * EncodingKind: the encoding PairEncoder keeps beside its code. No member of it is used in this code, so
 * it holds nothing yet.
 */
internal sealed class EncodingKind
{
}
