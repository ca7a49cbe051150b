/*
 * The GHASH multiplication of GCM (NIST SP 800-38D): a 16-byte block times the hash subkey H in
 * GF(2^128), the field GCM defines with R = 0xE1 followed by 15 zero bytes. StreamCipher hands it
 * H (WriteBytes) and then each block to multiply in place (WriteBlock).
 */
using System;

internal sealed class GcmMultiplier : IByteSink
{
	private readonly byte[] h = new byte[16];

	/// <summary>
	/// Keeps the hash subkey H (the first 16 bytes of <paramref name="data"/>).
	/// </summary>
	public void WriteBytes(byte[] data)
	{
		Array.Copy(data, h, 16);
	}

	/// <summary>
	/// Replaces the 16-byte block with its product with H.
	/// </summary>
	public void WriteBlock(byte[] data)
	{
		byte[] z = new byte[16];
		byte[] v = (byte[])h.Clone();
		for (int i = 0; i < 128; i++)
		{
			if ((data[i >> 3] & (0x80 >> (i & 7))) != 0)
			{
				for (int j = 0; j < 16; j++)
				{
					z[j] ^= v[j];
				}
			}
			bool low = (v[15] & 1) != 0;
			for (int j = 15; j > 0; j--)
			{
				v[j] = (byte)((v[j] >> 1) | (v[j - 1] << 7));
			}
			v[0] >>= 1;
			if (low)
			{
				v[0] ^= 0xE1;
			}
		}
		Array.Copy(z, data, 16);
	}
}
