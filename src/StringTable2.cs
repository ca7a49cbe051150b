/// <summary>
/// String table that stores its entries as a string array.
/// </summary>
internal sealed class StringTable2 : StringTableBase
{
	private string[] strings;
}
