/// <summary>
/// Encryption algorithm of a security handler: RC4, AES (CBC) or AES-GCM, in the order of the
/// public encryption-algorithm enum.
/// </summary>
internal enum FillStyle
{
	RC4,
	AES,
	AESGCM
}
