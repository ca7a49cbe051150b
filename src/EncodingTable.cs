/*
 * EncodingTable: the encoding a DrawingDefaults keeps beside its glyph map. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class EncodingTable
{
}
