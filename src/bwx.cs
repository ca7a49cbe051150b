/*
 * bwx: the options taken by one CertificateData constructor, which loads as the two-argument one does. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bwx
{
}
