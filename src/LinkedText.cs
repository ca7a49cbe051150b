/*
 * LinkedText: an entry of a ContentStack (its current entry, its stack and its list). No member of
 * an entry is read in this code, so it holds nothing yet.
 */
internal sealed class LinkedText
{
}
