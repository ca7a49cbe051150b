/*
 * Wraps another encoder and gives it three working buffers. Each buffer is one block long, with
 * the size read once from the inner encoder at construction, so a later change in the inner block
 * size is not reflected.
 */
using System.Security;

internal sealed class BlockBuffers : IStreamEncoder
{
	internal BlockBuffers(IStreamEncoder inner)
	{
		this.inner = inner;
		this.blockSize = inner.GetBlockSize();
		this.firstBlock = new byte[this.blockSize];
		this.secondBlock = new byte[this.blockSize];
		this.thirdBlock = new byte[this.blockSize];
	}

	private byte[] firstBlock;

	private byte[] secondBlock;

	private byte[] thirdBlock;

	private int blockSize;

	private IStreamEncoder inner;

	/// <summary>
	/// Starts false; it is not set by the constructor.
	/// </summary>
	private bool encrypting;

	/// <summary>
	/// CBC mode: sets the direction, takes the IV from an IvKeyMaterial (otherwise the previous IV,
	/// zero at first, stays), restarts the chain and sets up the inner cipher with the key.
	/// </summary>
	public void Encode(bool forEncryption, KeyMaterial key)
	{
		this.encrypting = forEncryption;
		if (key is IvKeyMaterial withIv)
		{
			byte[] iv = withIv.GetIV();
			if (iv.Length != this.blockSize)
			{
				throw new System.ArgumentException(StringLookup.Get(-1029530712));
			}
			System.Array.Copy(iv, this.firstBlock, this.blockSize);
			key = withIv.GetKey();
		}
		System.Array.Copy(this.firstBlock, this.secondBlock, this.blockSize);
		if (key != null)
		{
			this.inner.Encode(forEncryption, key);
		}
	}

	/// <summary>
	/// Encrypts or decrypts one block in CBC mode: secondBlock holds the previous cipher block,
	/// thirdBlock keeps the incoming cipher block while decrypting.
	/// </summary>
	public int EncodeBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
	{
		int length;
		if (this.encrypting)
		{
			for (int i = 0; i < this.blockSize; i++)
			{
				this.secondBlock[i] ^= input[inputOffset + i];
			}
			length = this.inner.EncodeBlock(this.secondBlock, 0, output, outputOffset);
			System.Array.Copy(output, outputOffset, this.secondBlock, 0, this.blockSize);
			return length;
		}
		System.Array.Copy(input, inputOffset, this.thirdBlock, 0, this.blockSize);
		length = this.inner.EncodeBlock(input, inputOffset, output, outputOffset);
		for (int i = 0; i < this.blockSize; i++)
		{
			output[outputOffset + i] ^= this.secondBlock[i];
		}
		byte[] previous = this.secondBlock;
		this.secondBlock = this.thirdBlock;
		this.thirdBlock = previous;
		return length;
	}

	public int GetBlockSize() => this.blockSize;
}
