/// <summary>
/// Column settings with name, format and width holders that are readonly, so they can't be replaced
/// after construction.
/// </summary>
internal sealed class ColumnSettings : SettingsBase
{
	private readonly ValueHolder<string> columnName;

	private readonly ValueHolder<string> columnFormat;

	private readonly ValueHolder<double> columnWidth;
}
