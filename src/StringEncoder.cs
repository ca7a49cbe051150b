/*
 * Encodes an option value for storage as Base64 of its UTF-8 bytes, and decodes it back.
 */
using System;
using System.Text;

internal static class StringEncoder
{
	internal static string Encode(string value)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
	}

	/// <summary>
	/// Decodes a stored value; false when there is none or it is not Base64.
	/// </summary>
	internal static bool TryDecode(string encoded, out string value)
	{
		value = null;
		if (string.IsNullOrEmpty(encoded))
		{
			return false;
		}
		try
		{
			value = Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
			return true;
		}
		catch (FormatException)
		{
			return false;
		}
	}
}
