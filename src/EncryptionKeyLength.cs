/// <summary>
/// Encryption key sizes numbered from 1, so the default value 0 matches no member.
/// </summary>
internal enum EncryptionKeyLength
{
	Key40Bit = 1,
	Key128Bit,
	Key256Bit,
	Key256BitRevision6
}
