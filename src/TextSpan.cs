/// <summary>
/// Holds a string plus a start and a length given at construction.
/// </summary>
internal sealed class TextSpan
{
	internal string text;

	internal int start;

	internal int length;

	internal TextSpan(string spanText, int spanStart, int spanLength)
	{
		text = spanText;
		start = spanStart;
		length = spanLength;
	}
}
