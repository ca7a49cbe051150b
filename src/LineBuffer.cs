internal sealed partial class LineBuffer
{
	internal LineBuffer()
	{
		// Reset prepares the lines before the buffer is used.
		this.Reset();
	}

	private string[] lines;

	/// <summary>
	/// Empties the buffer.
	/// </summary>
	internal void Reset()
	{
		lines = new string[0];
	}
}
