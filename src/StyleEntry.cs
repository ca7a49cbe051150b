/*
 * StyleEntry: a style that one of the public settings holders keeps in a private field. No member of
 * it is called in this code and nothing assigns it, so it holds nothing yet.
 */
internal sealed class StyleEntry
{
}
