/*
 * Parses style text using two regular expressions, built per instance from looked-up patterns, and
 * maps names to NodeKey values; the second constructor fills that map through Load.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

#region StyleParser class
internal sealed partial class StyleParser
{
	#region private variables
	private Dictionary<string, NodeKey> styleMap;

	private StyleBlock currentBlock;

	private Regex selectorPattern = new Regex(StringLookup.Get(-1029260131));

	private Regex declarationPattern = new Regex(StringLookup.Get(-1029260110));

	internal static readonly char Space = ' ';
	#endregion private variables

	#region ctors
	internal StyleParser()
	{
	}

	internal StyleParser(Dictionary<string, NodeKey> styles)
	{
		Load(styles);
	}
	#endregion ctors

	/// <summary>
	/// Takes a copy of the name-to-key map.
	/// </summary>
	private void Load(Dictionary<string, NodeKey> styles)
	{
		styleMap = new Dictionary<string, NodeKey>(styles);
	}
}
#endregion StyleParser class
