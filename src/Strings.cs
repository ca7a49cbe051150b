/*
 * Another name of the numbered-string lookup; forwards to StringLookup.
 */
internal static class Strings
{
	public static string sfz(int key)
	{
		return StringLookup.sfz(key);
	}
}
