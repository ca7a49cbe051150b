/*
 * ByteEncoderBase: base of the byte-to-character codecs (HexCharacterCodec). A codec keeps an
 * encoding table (value to character byte) and builds its decoding table from it with
 * BuildDecodingTable.
 */
internal abstract class ByteEncoderBase
{
	/// <summary>
	/// Returns a 128-entry table mapping each character byte of the encoding table back to its
	/// index; characters not in the table map to 0xFF.
	/// </summary>
	protected static byte[] BuildDecodingTable(byte[] encodingTable)
	{
		byte[] table = new byte[128];
		for (int i = 0; i < table.Length; i++)
		{
			table[i] = 0xFF;
		}
		for (int i = 0; i < encodingTable.Length; i++)
		{
			table[encodingTable[i]] = (byte)i;
		}
		return table;
	}
}
