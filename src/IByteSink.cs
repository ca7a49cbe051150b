/// <summary>
/// Sink accepting byte arrays either as bytes or as a block.
/// </summary>
internal interface IByteSink
{
	void WriteBytes(byte[] data);

	void WriteBlock(byte[] data);
}
