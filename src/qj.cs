/*
 * qj: the base of DocumentView. DocumentView uses no member of it, so it holds nothing yet.
 */
internal abstract class qj
{
}
