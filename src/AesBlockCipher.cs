/*
 * AesBlockCipher: the block cipher StreamCipher sets up over its key and nonce, with the AES key size (AesKeySize) that
 * the key length selects. It keeps what it is given; no other member of it is used in this code.
 */
internal sealed class AesBlockCipher
{
	private readonly AesKeySize mode;

	private readonly byte[] key;

	private readonly byte[] nonce;

	internal AesBlockCipher(AesKeySize mode, byte[] key, byte[] nonce)
	{
		this.mode = mode;
		this.key = key;
		this.nonce = nonce;
	}

	/// <summary>
	/// AES key size: a 16-byte key selects Aes128, any other Aes256.
	/// </summary>
	internal enum AesKeySize
	{
		Aes128,
		Aes256
	}
}
