/*
 * IEncoder: the interface IEncoder.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Works on a caller-supplied byte array. Initialize receives a SecureRandom source. AddPadding is
/// given the array and a starting offset and returns an int. PadCount inspects an array and returns
/// an int.
/// </summary>
internal interface IEncoder
{
    void Initialize(SecureRandom random);
    string GetAlgorithmName();
    int AddPadding(byte[] input, int offset);
    int PadCount(byte[] input);
}
