/*
 * Static holder for two private helper types: a name paired with a mutable offset, and a mutable
 * parsing state over an input string.
 */
using System.Text.RegularExpressions;

internal static class PatternHelpers
{
    private sealed class NameOffsetPair
    {
        private readonly string name;

        private int offset;

        internal NameOffsetPair(string name, int offset)
        {
            this.name = name;
            this.offset = offset;
        }
    }

    private sealed class ParseContext
    {
        /// <summary>
        /// Built once and shared by every ParseContext; CultureInvariant keeps matching independent
        /// of the current culture.
        /// </summary>
        private static readonly Regex pattern = new Regex(StringLookup.sfz(-1029301257), RegexOptions.CultureInvariant);

        internal string Input;

        internal int Start;

        internal int End;

        internal int Column;

        /// <summary>
        /// Starts at -1, outside any valid string index, and AtStart starts true for a fresh
        /// context.
        /// </summary>
        internal int Mark = -1;

        internal string Current;

        internal bool AtStart = true;

        public ParseContext()
        {
        }
    }
}
