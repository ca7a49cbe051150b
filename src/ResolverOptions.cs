/*
 * ResolverOptions: the raw RSA block operation behind a DefaultResolver; OutputSink does the
 * arithmetic.
 */

/// <summary>
/// Unpadded RSA on one block.
/// </summary>
internal sealed class ResolverOptions : ResolverContract
{
	private readonly OutputSink sink = new OutputSink();

	public void Init(bool forEncryption, KeyMaterial key)
	{
		sink.Init(forEncryption, key);
	}

	public byte[] ProcessBlock(byte[] input, int offset, int length)
	{
		return sink.ProcessBlock(input, offset, length);
	}
}
