/*
 * The AES block cipher (16-byte blocks, 128-, 192- or 256-bit keys) as an IStreamEncoder, on the
 * framework's Aes run one block at a time (ECB, no padding). Modes such as CBC (BlockBuffers) and
 * GCM (StreamCipher) are built on top of it.
 */
using System;
using System.Security.Cryptography;

internal sealed class DefaultCipher : IStreamEncoder
{
	private ICryptoTransform transform;

	/// <summary>
	/// Sets the key (a RawKeyMaterial) and the direction.
	/// </summary>
	public void Encode(bool forEncryption, KeyMaterial key)
	{
		if (!(key is RawKeyMaterial keyBuffer))
		{
			throw new ArgumentException(StringLookup.Get(-1029530739));
		}
		using (Aes aes = Aes.Create())
		{
			aes.Mode = CipherMode.ECB;
			aes.Padding = PaddingMode.None;
			aes.Key = keyBuffer.GetKey();
			transform?.Dispose();
			transform = forEncryption ? aes.CreateEncryptor() : aes.CreateDecryptor();
		}
	}

	/// <summary>
	/// Encrypts or decrypts the 16 bytes at inputOffset into output; returns 16.
	/// </summary>
	public int EncodeBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
	{
		if (transform == null)
		{
			throw new InvalidOperationException();
		}
		return transform.TransformBlock(input, inputOffset, 16, output, outputOffset);
	}

	public int GetBlockSize() => 16;
}
