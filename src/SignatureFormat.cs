/// <summary>
/// Signature formats, CMS as 0 or CADES as 1.
/// </summary>
internal enum SignatureFormat
{
	CMS,
	CADES
}
