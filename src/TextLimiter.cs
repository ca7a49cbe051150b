/*
 * TextLimiter: cuts a text field's value to the field's maximum length (/MaxLen).
 */

/// <summary>
/// Applies a text field's maximum length.
/// </summary>
internal static class TextLimiter
{
	/// <summary>
	/// The text cut to maxLength characters; a maxLength of 0 or less means no limit.
	/// </summary>
	internal static string Truncate(string text, int maxLength)
	{
		if (maxLength <= 0 || text == null || text.Length <= maxLength)
		{
			return text;
		}
		return text.Substring(0, maxLength);
	}
}
