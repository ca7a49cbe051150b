/// <summary>
/// Drawing session over a read-only source. One constructor uses ReaderSettings.Drawing, and the
/// other takes the settings as a parameter.
/// </summary>
internal sealed class DrawingCanvas : DocumentSession, dhj, DocumentBase
{
	private IReadOnlySource source;

	internal DrawingCanvas(IReadOnlySource source) : base(ReaderSettings.Drawing)
	{
		this.source = source;
	}

	internal DrawingCanvas(IReadOnlySource source, ReaderSettings settings) : base(settings)
	{
		this.source = source;
	}
}
