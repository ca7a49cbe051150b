internal sealed partial class LineBuffer
{
	internal LineBuffer()
	{
		// Reset prepares the lines before the buffer is used.
		this.Reset();
	}

	private string[] lines;
}
