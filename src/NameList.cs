/// <summary>
/// Pairs a fresh ConverterSettings instance with an array of names that starts null.
/// </summary>
internal sealed class NameList
{
	private ConverterSettings settings = new ConverterSettings();

	private string[] names;

	public NameList()
	{
	}

	internal ConverterSettings GetSettings()
	{
		return this.settings;
	}

	internal string[] GetNames()
	{
		return this.names;
	}
}
