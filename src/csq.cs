/*
 * csq: the format a ListEntry keeps. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class csq
{
}
