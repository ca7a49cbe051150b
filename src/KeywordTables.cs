/*
 * Two static keyword sets, filled once in the static constructor from looked-up strings, plus a
 * nested holder of three mutable counters.
 */
using System.Collections.Generic;

internal static class KeywordTables
{
    private static readonly HashSet<string> primaryKeywords;

    private static readonly HashSet<string> secondaryKeywords;

    /// <summary>
    /// Runs once before first use and puts three strings into the primary set and seven into the
    /// secondary set; a HashSet drops duplicates, so a set can end up smaller.
    /// </summary>
    static KeywordTables()
    {
        var primary = new HashSet<string>();
        primary.Add(StringLookup.sfz(-1029329437));
        primary.Add(StringLookup.sfz(-1029329461));
        primary.Add(StringLookup.sfz(-1029329425));
        primaryKeywords = primary;
        var secondary = new HashSet<string>();
        secondary.Add(StringLookup.sfz(-1029329496));
        secondary.Add(StringLookup.sfz(-1029329576));
        secondary.Add(StringLookup.sfz(-1029329597));
        secondary.Add(StringLookup.sfz(-1029329547));
        secondary.Add(StringLookup.sfz(-1029329784));
        secondary.Add(StringLookup.sfz(-1029329590));
        secondary.Add(StringLookup.sfz(-1029329540));
        secondaryKeywords = secondary;
    }

    /// <summary>
    /// Three public counters that start at zero and carry no rules of their own.
    /// </summary>
    internal sealed class Tally
    {
        public int FirstCount;

        public int SecondCount;

        public int ThirdCount;
    }
}
