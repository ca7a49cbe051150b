/*
 * AesKeyInfo: the AES key information ArchiveWriter keeps and AesCipher receives through its SetKeySize:
 * the key size (128, 192 or 256 bits), Bits256 unless set.
 */
internal sealed class AesKeyInfo
{
	internal AesCipher.KeySize Size = AesCipher.KeySize.Bits256;
}
