/// <summary>
/// Pairs a byte array with a cursor whose initial value is -4.
/// </summary>
internal sealed class ByteBuffer4 {
	internal byte[] Data;
	internal int Cursor = -4;
}
