/*
 * IBufferedCipher: the interface IBufferedCipher.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Init takes a direction flag and key material. Process and Finish each take a slice of input
/// given by offset and length and return a byte array.
/// </summary>
internal interface IBufferedCipher
{
    string GetAlgorithmName();
    void Init(bool forEncryption, KeyMaterial key);
    byte[] Process(byte[] input, int offset, int length);
    byte[] Finish(byte[] input, int offset, int length);
}
