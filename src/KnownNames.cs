/*
 * A fixed set of fifteen strings resolved through StringLookup at type initialization and used for
 * membership tests. The set uses the default string comparer, so lookups are ordinal and
 * case-sensitive. Any duplicates among the resolved strings would collapse into a single entry.
 */
using System.Collections.Generic;

internal static class KnownNames
{
  private static readonly HashSet<string> names = new HashSet<string>()
  {
    StringLookup.sfz(-1029328268),
    StringLookup.sfz(-1029328257),
    StringLookup.sfz(-1029328282),
    StringLookup.sfz(-1029362572),
    StringLookup.sfz(-1029328651),
    StringLookup.sfz(-1029321783),
    StringLookup.sfz(-1029400844),
    StringLookup.sfz(-1029438104),
    StringLookup.sfz(-1029328680),
    StringLookup.sfz(-1029431746),
    StringLookup.sfz(-1029328701),
    StringLookup.sfz(-1029422565),
    StringLookup.sfz(-1029328694),
    StringLookup.sfz(-1029426928),
    StringLookup.sfz(-1029380482)
  };
}
