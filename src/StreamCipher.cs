/*
 * Sets up a cipher object over a key and nonce and allocates the fixed-size working buffers its
 * state uses. Construction checks both arguments for null, picks the mode from the key length,
 * copies the nonce and allocates every buffer. Only then does it call InitializeGcm with the original key
 * and nonce. Dispose zeroes the working buffers once.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed partial class StreamCipher : IDisposable
{
	private readonly AesBlockCipher cipher;

	private readonly byte[] keyBuffer = new byte[32];

	private readonly byte[] outputBlock;

	private readonly bool shortTag;

	private readonly IStreamEncoder encoder;

	private readonly IByteSink sink;

	private readonly byte[] nonceBlock = new byte[12];

	private readonly byte[] hashKey;

	private byte[] counterBlock = new byte[16];

	private readonly byte[] blockA;

	private readonly byte[] blockB;

	private int position;

	private ulong totalLength;

	private uint counterLow;

	private uint counterHigh;

	private bool disposed;

	private bcc state;

	private ulong aadLength;

	private int aadPosition;

	private byte[] aadBlock = new byte[16];

	private byte[] hashBlock = new byte[16];

	private ulong processedLength;

	private byte[] lastBlock = new byte[16];

	private byte[] pending;

	private int pendingOffset;

	private int pendingCount;

	private int bufferedCount;

	private PdfDocumentBase extra;

	public StreamCipher(byte[] key, byte[] nonce, bool compactTag)
	{
		if (key == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029555631));
		}
		if (nonce == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029555622));
		}
		// Only a key of exactly 16 bytes selects Aes128; any other length, such as 24 or 32,
		// selects Aes256.
		AesBlockCipher.AesKeySize mode = ((key.Length != 16) ? AesBlockCipher.AesKeySize.Aes256 : AesBlockCipher.AesKeySize.Aes128);
		cipher = new AesBlockCipher(mode, key, nonce);
		shortTag = compactTag;
		// compactTag also sizes outputBlock: 16 bytes when true, 32 when false.
		outputBlock = new byte[compactTag ? 16 : 32];
		// Copies at most 12 nonce bytes. An 8-byte nonce leaves the last 4 at zero, and a 16-byte
		// nonce contributes only its first 12 here, though the cipher constructor and InitializeGcm still
		// receive the whole array.
		Array.Copy(nonce, 0, nonceBlock, 0, Math.Min(nonce.Length, 12));
		encoder = new DefaultCipher();
		sink = CreateMultiplier();
		hashKey = new byte[16];
		blockA = new byte[16];
		blockB = new byte[16];
		InitializeGcm(key, nonce);
	}

	public void Dispose()
	{
		// The disposed flag makes every call after the first do nothing.
		if (!disposed)
		{
			Array.Clear(outputBlock, 0, outputBlock.Length);
			Array.Clear(hashKey, 0, hashKey.Length);
			Array.Clear(counterBlock, 0, counterBlock.Length);
			Array.Clear(blockB, 0, blockB.Length);
			Array.Clear(blockA, 0, blockA.Length);
			disposed = true;
		}
	}

	/// <summary>
	/// The GHASH multiplier the hash subkey is handed to.
	/// </summary>
	private IByteSink CreateMultiplier()
	{
		return new GcmMultiplier();
	}

	/// <summary>
	/// Sets up GCM over the key and nonce: the encoder takes the key, the hash subkey H is the
	/// encrypted zero block, and the pre-counter block J0 is the 12-byte nonce followed by the
	/// counter 1 (other lengths: the GHASH of the nonce and its bit length). The counter starts
	/// from J0's last four bytes; blockA keeps the encrypted J0 that masks the tag.
	/// </summary>
	private void InitializeGcm(byte[] key, byte[] nonce)
	{
		encoder.Encode(true, new RawKeyMaterial(key));
		encoder.EncodeBlock(new byte[16], 0, hashKey, 0);
		sink.WriteBytes(hashKey);
		if (nonce.Length == 12)
		{
			Array.Copy(nonce, counterBlock, 12);
			counterBlock[15] = 1;
		}
		else
		{
			for (int offset = 0; offset < nonce.Length; offset += 16)
			{
				for (int i = 0; i < 16 && offset + i < nonce.Length; i++)
				{
					counterBlock[i] ^= nonce[offset + i];
				}
				sink.WriteBlock(counterBlock);
			}
			ulong bits = (ulong)nonce.Length * 8;
			for (int i = 0; i < 8; i++)
			{
				counterBlock[15 - i] ^= (byte)(bits >> (8 * i));
			}
			sink.WriteBlock(counterBlock);
		}
		counterLow = (uint)(counterBlock[12] << 24 | counterBlock[13] << 16 | counterBlock[14] << 8 | counterBlock[15]);
		encoder.EncodeBlock(counterBlock, 0, blockA, 0);
	}
}
