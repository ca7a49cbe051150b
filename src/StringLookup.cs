/*
 * The lookup behind the code's numbered strings. The texts themselves are not part of this code
 * base: every key answers the placeholder "_" followed by the key's digits, so key -1029324573
 * gives "_1029324573". Nothing is decoded and no text is held.
 */
using System;
using System.Globalization;

internal static class StringLookup
{
	/// <summary>
	/// Returns the placeholder for a numbered string.
	/// </summary>
	public static string sfz(int key)
	{
		return "_" + Math.Abs((long)key).ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Same lookup as sfz.
	/// </summary>
	public static string Get(int key)
	{
		return sfz(key);
	}

	/// <summary>
	/// Same lookup as sfz.
	/// </summary>
	public static string GetString(int key)
	{
		return sfz(key);
	}
}
