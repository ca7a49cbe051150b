/*
 * dmd: the store held by CertificateData (store). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dmd
{
}
