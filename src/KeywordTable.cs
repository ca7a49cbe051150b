/*
 * Loads a keyword table once, from an embedded resource, into static sets. Each line that is
 * not skipped is split on semicolons. The first field is the keyword, the second and third decide
 * membership in primaryKeys and secondaryKeys, and any further fields are lowercased aliases that
 * map to the keyword.
 */
using System;
using System.Collections.Generic;
using System.IO;

#region KeywordTable class
internal sealed class KeywordTable
{
	#region private variables
	private static readonly HashSet<string> secondaryKeys = new HashSet<string>();

	private static readonly HashSet<string> primaryKeys = new HashSet<string>();

	private static readonly List<string> sortedKeys;
	#endregion private variables

	#region ctors
	static KeywordTable()
	{
		string[] parts;
		int i;
		string key;
		StreamReader reader;
		string line;
		Dictionary<string, string> aliases = new Dictionary<string, string>();
		HashSet<string> keys = new HashSet<string>();
		reader = new StreamReader(ResourceStreams.GetStream(StringLookup.Get(-1029564467)));
		try
		{
			while ((line = reader.ReadLine()) != null)
			{
				// Lines that start with the marker from StringLookup.Get(-1029564420) are skipped.
				if (!line.StartsWith(StringLookup.Get(-1029564420)))
				{
					parts = line.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
					// A line with fewer than three non-empty fields throws
					// IndexOutOfRangeException here, and the exception escapes the static
					// constructor.
					key = parts[0];
					keys.Add(key);
					if (parts[1] == StringLookup.Get(-1029356174))
					{
						primaryKeys.Add(key);
					}
					if (parts[2] == StringLookup.Get(-1029356174))
					{
						secondaryKeys.Add(key);
					}
					for (i = 3; i < parts.Length; i++)
					{
						// If a later line repeats an alias, its mapping overwrites the earlier
						// one.
						aliases[parts[i].ToLower()] = key;
					}
				}
			}
		}
		finally
		{
			((System.IDisposable)(reader)).Dispose();
		}
		sortedKeys = new List<string>(keys);
		sortedKeys.Sort();
	}
	#endregion ctors
}
#endregion KeywordTable class
