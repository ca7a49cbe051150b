internal sealed partial class AesCipher
{
  private int blockSize;
  private int keyLength;
  private int rounds;
  private byte[] key;
  private byte[,] sBox;
  private byte[,] inverseSBox;
  private byte[,] keySchedule;
  private byte[,] roundConstants;
  private byte[,] state;
  private AesCipher.KeySize keySize;
  private byte[] initVector;
  private byte[] inputBlock;
  private byte[] outputBlock;
  private byte[] workBuffer;
  private byte[] tempBuffer;
  private byte[] lastBlock;
  private string tag;
  private int blockIndex;
  private int byteIndex;

  /// <summary>
  /// SetKeySize receives the key information before the tag is stored, so tag is still null while SetKeySize
  /// runs.
  /// </summary>
  internal AesCipher(AesKeyInfo keyInfo, string tag)
  {
    this.SetKeySize(keyInfo);
    this.tag = tag;
  }

  /// <summary>
  /// Takes the key size from the key information and sizes the cipher for it: 4-word blocks,
  /// 4, 6 or 8 key words and 10, 12 or 14 rounds, the key, state and key schedule arrays and the
  /// 16-byte block buffers, all zero until a key is set.
  /// </summary>
  private void SetKeySize(AesKeyInfo keyInfo)
  {
    keySize = keyInfo.Size;
    blockSize = 4;
    keyLength = 4 + 2 * (int)keySize;
    rounds = keyLength + 6;
    key = new byte[keyLength * 4];
    state = new byte[4, blockSize];
    keySchedule = new byte[blockSize * (rounds + 1), 4];
    initVector = new byte[16];
    inputBlock = new byte[16];
    outputBlock = new byte[16];
    workBuffer = new byte[16];
    tempBuffer = new byte[16];
    lastBlock = new byte[16];
  }

  /// <summary>
  /// Explicit values 0, 1 and 2 keep the key-size codes stable when stored or compared as integers.
  /// </summary>
  internal enum KeySize : int
  {
    Bits128 = 0,
    Bits192 = 1,
    Bits256 = 2,
  }
}
