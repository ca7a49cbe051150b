/// <summary>
/// Holds two change-marker strings, assigned once by the static constructor.
/// </summary>
internal static class XmlQueryHelper
{
	private static readonly string[] changeMarkers;

	static XmlQueryHelper()
	{
		changeMarkers = new string[2] { "æ”¹æ›´æ—¥", "changed as of" };
	}
}
