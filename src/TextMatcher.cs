/// <summary>
/// Holds the types for matching text against a list of rules. Each rule has a pattern, a Regex, and
/// optional and global flags. A context keeps the rules, a bdp factory, two PropertyBag sets and a
/// matched flag.
/// </summary>
internal static class TextMatcher
{
	private sealed class MatchContext
	{
		private readonly System.Collections.Generic.IList<TextMatcher.PatternRule> rules;

		private readonly System.Collections.Generic.HashSet<PropertyBag> seenItems = new System.Collections.Generic.HashSet<PropertyBag>(SetHelpers.ReferenceComparer.Instance);

		public readonly System.Collections.Generic.HashSet<PropertyBag> VisitedItems = new System.Collections.Generic.HashSet<PropertyBag>(SetHelpers.ReferenceComparer.Instance);

		private readonly System.Func<bdp> factory;

		public MatchContext(System.Collections.Generic.IList<TextMatcher.PatternRule> rules, System.Func<bdp> factory)
		{
			this.rules = rules;
			this.factory = factory;
		}

		public bool Matched;

		/// <summary>
		/// Code page 28591 is ISO-8859-1, which maps each byte from 0 to 255 to the character with
		/// the same code.
		/// </summary>
		private static readonly System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding(28591);
	}

	internal sealed class PatternRule
	{
		public string Pattern;

		public bool IsOptional;

		public bool IsGlobal;

		public System.Text.RegularExpressions.Regex Matcher;
	}
}
