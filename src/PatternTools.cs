/*
 * Holds a matcher built either from a text pattern with case and whole-word options or from a
 * ready Regex, plus plain records for graph edges and source locations.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

internal static partial class PatternTools
{
    internal sealed class PatternMatcher
    {
        private readonly string pattern;
        private readonly bool ignoreCase;
        private readonly bool wholeWord;
        private readonly Regex regex;

        private PatternMatcher(string pattern, bool ignoreCase, bool wholeWord, Regex regex)
        {
            // A null pattern becomes empty, so IsEmpty can read Length without a null check.
            this.pattern = pattern ?? string.Empty;
            this.ignoreCase = ignoreCase;
            this.wholeWord = wholeWord;
            this.regex = regex;
        }

        public static PatternMatcher Create(string pattern, bool ignoreCase, bool wholeWord)
        {
            // The pattern goes through NormalizeWhiteSpace, then FoldCase with ignoreCase, and no
            // regex is attached.
            return new PatternMatcher(FoldCase(NormalizeWhiteSpace(pattern), ignoreCase), ignoreCase, wholeWord, null);
        }

        public static PatternMatcher FromRegex(Regex regex)
        {
            // A regex-backed matcher has no text pattern, so the constructor stores an empty
            // string. It always has ignoreCase true and wholeWord false.
            return new PatternMatcher(null, true, false, regex);
        }

        /// <summary>
        /// A regex-backed matcher is never empty, even though its stored pattern is the empty
        /// string. A text matcher is empty only when its pattern has length 0.
        /// </summary>
        public bool IsEmpty()
        {
            if (regex != null)
            {
                return false;
            }

            return pattern.Length == 0;
        }
    }

    internal sealed class EdgeRecord
    {
        public int Id;
        public bool IsDirected;
        public int Degree;
        public NodeValue Source;
        public bool IsClosed;
        public NodeValue Target;
        public float Weight;
        public float Cost;
    }

    internal sealed class SourceLocation
    {
        public int Line;
        public Rect Source;
        public string FileName;
    }

    /// <summary>
    /// Follows reference wrappers to the value they hold; any other value is returned as it is.
    /// </summary>
    internal static NodeValue Unwrap(NodeValue value)
    {
        while (value is ItemWrapper wrapper)
        {
            value = wrapper.GetValue();
        }
        return value;
    }

    /// <summary>
    /// Search text with each run of white space made one space (null stays null).
    /// </summary>
    internal static string NormalizeWhiteSpace(string text)
    {
        return text == null ? null : Regex.Replace(text, @"\s+", " ");
    }

    /// <summary>
    /// Search text in the case it is compared in: lower case when case is ignored.
    /// </summary>
    internal static string FoldCase(string text, bool ignoreCase)
    {
        return ignoreCase && text != null ? text.ToLowerInvariant() : text;
    }
}
