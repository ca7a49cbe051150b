/*
 * RevocationCheck: the enum RevocationCheck (Ocsp, Crl, OcspAndCrl, OcspOrCrl).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum RevocationCheck : int
{
    Ocsp = 0,
    Crl = 1,
    OcspAndCrl = 2,
    OcspOrCrl = 3,
}
