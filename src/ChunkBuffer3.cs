/// <summary>
/// Holds a 32768-byte buffer, with position and length starting at zero.
/// </summary>
internal sealed class ChunkBuffer3
{
	private int position;

	private int length;

	private byte[] buffer = new byte[32768];

	public ChunkBuffer3()
	{
	}
}
