/// <summary>
/// Text renderer with fixed layout defaults. The defaults are narrow and wide ratios, a default
/// width and height, a text size, a line factor and a quiet zone of 4. It also holds three
/// ten-entry pattern tables, start, center and end patterns, and a default text, all fetched from
/// StringLookup when an instance is created.
/// </summary>
internal sealed class LayoutSettings : TextRendererBase
{
	private string firstText;

	private string secondText;

	private string thirdText;

	private float narrowRatio = 0.8f;

	private float wideRatio = 2f;

	private float defaultWidth = 150f;

	private float defaultHeight = 100f;

	private float textSize = 8f;

	private float lineFactor = 1.5f;

	private int quietZone = 4;

	/// <summary>
	/// Each of the three tables has exactly ten entries, so a lookup must use an index from 0 to 9.
	/// </summary>
	private string[] firstPatterns = new string[10]
	{
		StringLookup.Get(-1029236618), StringLookup.Get(-1029236636), StringLookup.Get(-1029240942), StringLookup.Get(-1029240960), StringLookup.Get(-1029240946), StringLookup.Get(-1029240900), StringLookup.Get(-1029240918), StringLookup.Get(-1029240872), StringLookup.Get(-1029240890), StringLookup.Get(-1029240844)
	};

	private string[] secondPatterns = new string[10]
	{
		StringLookup.Get(-1029240862), StringLookup.Get(-1029241072), StringLookup.Get(-1029241058), StringLookup.Get(-1029241076), StringLookup.Get(-1029241030), StringLookup.Get(-1029241048), StringLookup.Get(-1029241002), StringLookup.Get(-1029241020), StringLookup.Get(-1029240974), StringLookup.Get(-1029240992)
	};

	private string[] thirdPatterns = new string[10]
	{
		StringLookup.Get(-1029240978), StringLookup.Get(-1029241188), StringLookup.Get(-1029241206), StringLookup.Get(-1029241160), StringLookup.Get(-1029241178), StringLookup.Get(-1029241132), StringLookup.Get(-1029241150), StringLookup.Get(-1029241104), StringLookup.Get(-1029241090), StringLookup.Get(-1029241108)
	};

	private string startPattern = StringLookup.Get(-1029241318);

	private string centerPattern = StringLookup.Get(-1029236134);

	private string endPattern = StringLookup.Get(-1029241334);

	private string defaultText = StringLookup.Get(-1029301796);

	/// <summary>
	/// Unlike TextSource2 and SettingsSource, neither constructor calls SetBuiltIn or
	/// InitializeMetrics, so the field initializers do all of the setup.
	/// </summary>
	public LayoutSettings()
	{
	}

	public LayoutSettings(string rfontResName)
		: this()
	{
		LoadFontResource(rfontResName);
	}
}
