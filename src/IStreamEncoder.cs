/// <summary>
/// Encoder set up for encryption or decryption with a key, then run one block at a time on input
/// and output offsets.
/// </summary>
internal interface IStreamEncoder
{
	void Encode(bool forEncryption, KeyMaterial key);

	int EncodeBlock(byte[] input, int inputOffset, byte[] output, int outputOffset);

	int GetBlockSize();
}
