/// <summary>
/// Selects which certificate name to use, Subject as 0 or Issuer as 1.
/// </summary>
internal enum CertificateNameType
{
	Subject,
	Issuer
}
