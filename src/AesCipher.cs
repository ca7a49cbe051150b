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
  /// eoa receives the key information before the tag is stored, so tag is still null while eoa
  /// runs.
  /// </summary>
  internal AesCipher(AesKeyInfo keyInfo, string tag)
  {
    this.eoa(keyInfo);
    this.tag = tag;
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
