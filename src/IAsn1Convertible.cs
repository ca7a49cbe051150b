/*
 * IAsn1Convertible: the identity contract of the ASN.1 values (their encoded form, used for equality and hashing).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface IAsn1Convertible
{
    Asn1ValueBase Identity();
}
