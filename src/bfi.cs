/*
 * bfi: the output held by ArchiveWriter (output). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bfi
{
}
