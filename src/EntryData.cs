/*
 * EntryData: one slot per position of an OccurrenceTable (an array of its size). No member of it
 * is called in this code, so it holds nothing yet.
 */
internal sealed class EntryData
{
}
