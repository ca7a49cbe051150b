internal sealed partial class TextSource2 : TextRendererBase
{
	public TextSource2()
	{
		SetBuiltIn(true);
		InitializeMetrics();
	}

	/// <summary>
	/// Runs the parameterless setup first, then loads the named font resource.
	/// </summary>
	public TextSource2(string rfontResName)
		: this()
	{
		LoadFontResource(rfontResName);
	}
}
