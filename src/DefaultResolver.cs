/*
 * DefaultResolver: PKCS #1 v1.5 block padding around a raw RSA operation. Encrypting (signing)
 * pads the data as 00 01 FF..FF 00 data to the key's size; decrypting (verifying) runs the block
 * through the key and takes the data back out of such a padded block.
 */
using System;

/// <summary>
/// Type 1 padded RSA blocks.
/// </summary>
internal sealed class DefaultResolver : ResolverContract
{
	private readonly ResolverContract engine;

	private bool forEncryption;

	private int keySize;

	internal DefaultResolver(ResolverContract engine)
	{
		this.engine = engine;
	}

	public void Init(bool forEncryption, KeyMaterial key)
	{
		this.forEncryption = forEncryption;
		engine.Init(forEncryption, key);
		keySize = key is RsaKeyParameters rsa ? (rsa.GetModulus().GetSize() + 7) / 8 : 0;
	}

	/// <summary>
	/// A padded block that is malformed throws FormatException; data too long for the key throws
	/// ArgumentException.
	/// </summary>
	public byte[] ProcessBlock(byte[] input, int offset, int length)
	{
		if (forEncryption)
		{
			if (length > keySize - 11)
			{
				throw new ArgumentException(nameof(input));
			}
			byte[] block = new byte[keySize];
			block[1] = 1;
			for (int i = 2; i < keySize - length - 1; i++)
			{
				block[i] = 0xFF;
			}
			Array.Copy(input, offset, block, keySize - length, length);
			return engine.ProcessBlock(block, 0, block.Length);
		}
		byte[] padded = engine.ProcessBlock(input, offset, length);
		int start = padded.Length > 0 && padded[0] == 0 ? 1 : 0;
		if (padded.Length - start < 10 || padded[start] != 1)
		{
			throw new FormatException();
		}
		int end = start + 1;
		while (end < padded.Length && padded[end] == 0xFF)
		{
			end++;
		}
		// At least eight bytes of padding, ended by a zero byte.
		if (end - start - 1 < 8 || end == padded.Length || padded[end] != 0)
		{
			throw new FormatException();
		}
		byte[] data = new byte[padded.Length - end - 1];
		Array.Copy(padded, end + 1, data, 0, data.Length);
		return data;
	}
}
