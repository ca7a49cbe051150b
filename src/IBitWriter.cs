/// <summary>
/// Writer set up with an encryption flag and a key, then given single bytes or array slices.
/// </summary>
internal interface IBitWriter
{
	void WriteBit(bool forEncryption, KeyMaterial key);

	void WriteByte(byte value);

	void WriteBytes(byte[] data, int offset, int count);

	bool TryWrite(byte[] data);
}
