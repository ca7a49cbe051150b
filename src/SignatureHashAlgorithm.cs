/*
 * SignatureHashAlgorithm: the hash algorithm of SignatureOptions (hashAlgorithm, SHA256 by default). Only SHA256 is
 * used in this code.
 */
internal enum SignatureHashAlgorithm
{
	SHA256
}
