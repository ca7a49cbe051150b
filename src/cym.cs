/*
 * cym: the base of NamedResource and TextSource. Neither uses a member of it, so it holds nothing yet.
 */
internal abstract class cym
{
}
