/*
 * SigningHandlerBase: base of CertificateSigningHandler and the type of Signature's helper; no member is called
 * through it, so it holds none.
 */
internal abstract class SigningHandlerBase
{
}
