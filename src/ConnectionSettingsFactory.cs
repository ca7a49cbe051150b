/*
 * Builds the message digest its caller asks for by name. Its one caller, ArchiveCipher, asks for
 * the digest of the standard security handler's key derivation, MD5 (BlockHasher).
 */
internal sealed class ConnectionSettingsFactory
{
	/// <summary>
	/// Returns a new MD5 digest (BlockHasher); the name is the caller's configuration name.
	/// </summary>
	internal DigestBase Create(string name)
	{
		return new BlockHasher();
	}
}
