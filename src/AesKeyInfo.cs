/*
 * AesKeyInfo: the AES key information ArchiveWriter keeps and AesCipher receives (through its eoa,
 * still missing). No member of it is used in this code, so it holds nothing yet.
 */
internal sealed class AesKeyInfo
{
}
