/*
 * Maps each supported writing script to sample strings taken from looked-up strings. The map is
 * filled once, in the constructor.
 */
using System.Collections.Generic;

internal sealed class ScriptSamples2
{
    /// <summary>
    /// Each script is added exactly once. Dictionary.Add throws ArgumentException on a repeated
    /// key, so adding a script twice would make construction fail.
    /// </summary>
    private Dictionary<ScriptKind, string[]> samples = new Dictionary<ScriptKind, string[]>();

    internal ScriptSamples2()
    {
        // Arabic, Khmer, Latin and Thai get one sample each, and the other scripts get two. Code
        // reading these arrays must not assume one fixed length.
        this.samples.Add(ScriptKind.Arabic, new string[] { StringLookup.GetString(-1029249289) });
        this.samples.Add(ScriptKind.Bengali, new string[] { StringLookup.GetString(-1029249312), StringLookup.GetString(-1029249299) });
        this.samples.Add(ScriptKind.Devanagari, new string[] { StringLookup.GetString(-1029249514), StringLookup.GetString(-1029249533) });
        this.samples.Add(ScriptKind.Gurmukhi, new string[] { StringLookup.GetString(-1029249524), StringLookup.GetString(-1029249479) });
        this.samples.Add(ScriptKind.Gujarati, new string[] { StringLookup.GetString(-1029249502), StringLookup.GetString(-1029249489) });
        this.samples.Add(ScriptKind.Kannada, new string[] { StringLookup.GetString(-1029249448), StringLookup.GetString(-1029249467) });
        this.samples.Add(ScriptKind.Khmer, new string[] { StringLookup.GetString(-1029249458) });
        this.samples.Add(ScriptKind.Latin, new string[] { StringLookup.GetString(-1029249413) });
        this.samples.Add(ScriptKind.Malayalam, new string[] { StringLookup.GetString(-1029249436), StringLookup.GetString(-1029249647) });
        this.samples.Add(ScriptKind.Oriya, new string[] { StringLookup.GetString(-1029249638), StringLookup.GetString(-1029249657) });
        this.samples.Add(ScriptKind.Tamil, new string[] { StringLookup.GetString(-1029249616), StringLookup.GetString(-1029249603) });
        this.samples.Add(ScriptKind.Telugu, new string[] { StringLookup.GetString(-1029249626), StringLookup.GetString(-1029249581) });
        this.samples.Add(ScriptKind.Thai, new string[] { StringLookup.GetString(-1029249572) });
    }
}
