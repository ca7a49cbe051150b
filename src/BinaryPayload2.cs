/// <summary>
/// Keeps the raw bytes of a stream or a given byte array. Null input leaves data null.
/// </summary>
internal sealed class BinaryPayload2
{
	private byte[] data;

	public BinaryPayload2(PdfStreamObject stream)
	{
		if (stream != null)
		{
			data = stream.GetRawBytes();
		}
	}

	public BinaryPayload2(byte[] data)
	{
		if (data != null)
		{
			this.data = data;
		}
	}
}
