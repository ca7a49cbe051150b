/*
 * DigestBase: the common shape of the message digests (MD5, SHA-1, ...): feed bytes,
 * then finish into an output buffer; the digest and block sizes and the algorithm name.
 */

/// <summary>
/// Base of the message digests.
/// </summary>
internal abstract class DigestBase
{
	/// <summary>
	/// The algorithm name.
	/// </summary>
	internal abstract string GetAlgorithmName();

	/// <summary>
	/// Length of the result in bytes.
	/// </summary>
	internal abstract int GetDigestSize();

	/// <summary>
	/// Length of the compression block in bytes.
	/// </summary>
	internal abstract int GetBlockSize();

	internal abstract void Update(byte input);

	internal abstract void BlockUpdate(byte[] input, int offset, int length);

	/// <summary>
	/// Finishes the message, writes the result at offset, resets, and returns the result length.
	/// </summary>
	internal abstract int DoFinal(byte[] output, int offset);

	/// <summary>
	/// Back to the state of a new digest.
	/// </summary>
	internal abstract void Reset();
}
