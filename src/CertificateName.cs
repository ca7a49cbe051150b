/*
 * CertificateName: the subject and issuer names that SignerInfo keeps. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class CertificateName
{
}
