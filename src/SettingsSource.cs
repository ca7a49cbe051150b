internal partial class SettingsSource : TextRendererBase
{
	public SettingsSource()
	{
		SetBuiltIn(true);
		InitializeMetrics();
	}

	/// <summary>
	/// Runs the parameterless setup first, then loads the named font resource.
	/// </summary>
	public SettingsSource(string rfontResName)
		: this()
	{
		LoadFontResource(rfontResName);
	}
}
