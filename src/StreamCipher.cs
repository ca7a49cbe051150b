/*
 * Sets up a cipher object over a key and nonce and allocates the fixed-size working buffers its
 * state uses. Construction checks both arguments for null, picks the mode from the key length,
 * copies the nonce and allocates every buffer. Only then does it call rxg with the original key
 * and nonce. Dispose zeroes the working buffers once.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed partial class StreamCipher : IDisposable
{
	private readonly ol cipher;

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

	private AnimationInfo extra;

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
		ol.om mode = ((key.Length != 16) ? ol.om.Aes256 : ol.om.Aes128);
		cipher = new ol(mode, key, nonce);
		shortTag = compactTag;
		// compactTag also sizes outputBlock: 16 bytes when true, 32 when false.
		outputBlock = new byte[compactTag ? 16 : 32];
		// Copies at most 12 nonce bytes. An 8-byte nonce leaves the last 4 at zero, and a 16-byte
		// nonce contributes only its first 12 here, though the cipher constructor and rxg still
		// receive the whole array.
		Array.Copy(nonce, 0, nonceBlock, 0, Math.Min(nonce.Length, 12));
		encoder = new DefaultCipher();
		sink = amim();
		hashKey = new byte[16];
		blockA = new byte[16];
		blockB = new byte[16];
		rxg(key, nonce);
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
}
