/*
 * PageSetup: the page setup a DocumentSettings starts with. Its callers use only CreateDefault,
 * which gives a new setup; no other member is called in this code, so it holds nothing yet.
 */
internal sealed class PageSetup
{
	/// <summary>
	/// Returns a new page setup with default values.
	/// </summary>
	internal static PageSetup CreateDefault()
	{
		return new PageSetup();
	}
}
