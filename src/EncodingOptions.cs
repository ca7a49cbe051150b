/*
 * EncodingOptions: the encoding settings a ConnectionSettings keeps beside its position and
 * anchor. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class EncodingOptions
{
}
