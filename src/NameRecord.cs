/// <summary>
/// Name record that stores its text as a string.
/// </summary>
internal sealed class NameRecord : NameRecordBase
{
	private string nameText;
}
