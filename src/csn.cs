/*
 * csn: what CertificateSigningHandler's signing callback turns into signature bytes, kept by the
 * handler as its one writable field. No caller reads a member of it yet, so it holds none.
 */
internal sealed class csn
{
}
