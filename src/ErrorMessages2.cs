/*
 * Builds, once per process, a static table from pr values 0 to 14 to message strings fetched with
 * sfz, plus a separate DefaultKey.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class ErrorMessages2 : BaseCipher
{
	private static Dictionary<pr, string> Messages;

	private static pr DefaultKey;

	static ErrorMessages2()
	{
		Messages = new Dictionary<pr, string>();
		// Indexer assignment replaces any earlier value for an equal key instead of throwing, as
		// Add would.
		Messages[new pr(0)] = StringLookup.sfz(-1029434808);
		Messages[new pr(1)] = StringLookup.sfz(-1029356174);
		Messages[new pr(2)] = StringLookup.sfz(-1029308232);
		Messages[new pr(3)] = StringLookup.sfz(-1029275490);
		Messages[new pr(4)] = StringLookup.sfz(-1029295831);
		Messages[new pr(5)] = StringLookup.sfz(-1029663884);
		Messages[new pr(6)] = StringLookup.sfz(-1029663876);
		Messages[new pr(7)] = StringLookup.sfz(-1029663900);
		Messages[new pr(8)] = StringLookup.sfz(-1029306319);
		Messages[new pr(9)] = StringLookup.sfz(-1029663892);
		Messages[new pr(10)] = StringLookup.sfz(-1029362036);
		Messages[new pr(11)] = StringLookup.sfz(-1029433035);
		Messages[new pr(12)] = StringLookup.sfz(-1029575786);
		// Code 13 maps to an empty string, so finding an entry does not guarantee a non-empty
		// message.
		Messages[new pr(13)] = string.Empty;
		Messages[new pr(14)] = StringLookup.sfz(-1029433936);
		// DefaultKey is built from 15, a code that gets no entry in Messages above.
		DefaultKey = new pr(15);
	}
}
