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
}
