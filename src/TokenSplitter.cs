/*
 * Keeps a non-null text and a read position; all instances share one case-insensitive Regex and
 * one separator array holding space and tab.
 */
using System;
using System.Text.RegularExpressions;

internal sealed class TokenSplitter
{
	public static readonly char[] Separators = new char[]
	{
		' ',
		'\t'
	};

	private static Regex pattern = new Regex(StringLookup.sfz(-1029250333), RegexOptions.IgnoreCase);

	private string text;

	private int position;

	public TokenSplitter(string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029613342));
		}
		this.text = text;
	}
}
