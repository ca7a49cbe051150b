/*
 * Maps each ScriptTag to one or two sample strings looked up at construction, so every instance
 * builds its own table.
 */
using System.Collections.Generic;

internal sealed class ScriptSamples
{
	private Dictionary<ScriptTag, string[]> samplesByScript = new Dictionary<ScriptTag, string[]>();

	/// <summary>
	/// The array is created per instance, so a change to one object's array does not reach
	/// another's.
	/// </summary>
	private int[] rightJoiningLetters = new int[] { 1575, 1577, 1583, 1584, 1585, 1586, 1608 };

	internal ScriptSamples()
	{
		// Dictionary.Add throws on a repeated key, so every ScriptTag must appear only once here.
		// Arabic, Khmer, Latin and Thai get a single sample and the other scripts get two.
		samplesByScript.Add(ScriptTag.Arabic, new string[] { StringLookup.sfz(-1029249289) });
		samplesByScript.Add(ScriptTag.Bengali, new string[] { StringLookup.sfz(-1029249312), StringLookup.sfz(-1029249299) });
		samplesByScript.Add(ScriptTag.Devanagari, new string[] { StringLookup.sfz(-1029249514), StringLookup.sfz(-1029249533) });
		samplesByScript.Add(ScriptTag.Gurmukhi, new string[] { StringLookup.sfz(-1029249524), StringLookup.sfz(-1029249479) });
		samplesByScript.Add(ScriptTag.Gujarati, new string[] { StringLookup.sfz(-1029249502), StringLookup.sfz(-1029249489) });
		samplesByScript.Add(ScriptTag.Kannada, new string[] { StringLookup.sfz(-1029249448), StringLookup.sfz(-1029249467) });
		samplesByScript.Add(ScriptTag.Khmer, new string[] { StringLookup.sfz(-1029249458) });
		samplesByScript.Add(ScriptTag.Latin, new string[] { StringLookup.sfz(-1029249413) });
		samplesByScript.Add(ScriptTag.Malayalam, new string[] { StringLookup.sfz(-1029249436), StringLookup.sfz(-1029249647) });
		samplesByScript.Add(ScriptTag.Oriya, new string[] { StringLookup.sfz(-1029249638), StringLookup.sfz(-1029249657) });
		samplesByScript.Add(ScriptTag.Tamil, new string[] { StringLookup.sfz(-1029249616), StringLookup.sfz(-1029249603) });
		samplesByScript.Add(ScriptTag.Telugu, new string[] { StringLookup.sfz(-1029249626), StringLookup.sfz(-1029249581) });
		samplesByScript.Add(ScriptTag.Thai, new string[] { StringLookup.sfz(-1029249572) });
	}
}
