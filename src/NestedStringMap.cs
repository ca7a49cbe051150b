/*
 * A string-to-string dictionary that also keeps a reference to a parent map; the constructor
 * accepts null for the parent. The parent holds the defaults: a name missing here is looked up
 * there. Boolean options are written "on" or "off".
 */
using System;
using System.Collections.Generic;

#region NestedStringMap class
internal sealed class NestedStringMap : System.Collections.Generic.Dictionary<string, string>
{
	#region private variables
	private NestedStringMap parent;
	#endregion private variables

	#region ctors
	public NestedStringMap(NestedStringMap parentMap)
	{
		parent = parentMap;
	}
	#endregion ctors

	/// <summary>
	/// The value of an option: this map's own, else the parent's, else null.
	/// </summary>
	internal string __n775ec131a3cf0dfc3f629baa(string name)
	{
		string value;
		if (TryGetValue(name, out value))
		{
			return value;
		}
		return parent == null ? null : parent.__n775ec131a3cf0dfc3f629baa(name);
	}

	/// <summary>
	/// The parent map, which holds the defaults.
	/// </summary>
	internal NestedStringMap plu()
	{
		return parent;
	}

	/// <summary>
	/// A boolean option: "on" is true and "off" is false; a missing or other value throws
	/// ArgumentException.
	/// </summary>
	internal bool __ndbe8c535b286b53caab92caa(string name)
	{
		string value = __n775ec131a3cf0dfc3f629baa(name);
		if (value == "on")
		{
			return true;
		}
		if (value == "off")
		{
			return false;
		}
		throw new ArgumentException("Option " + name + " is not on or off: " + value);
	}

	/// <summary>
	/// Checks that every option of this map whose name starts with prefix is one of names;
	/// an unknown one throws ArgumentException.
	/// </summary>
	internal void __n775ec131a3cf0dfc3f629baa(char prefix, string[] names)
	{
		foreach (string key in Keys)
		{
			if (key.Length > 0 && key[0] == prefix && Array.IndexOf(names, key) < 0)
			{
				throw new ArgumentException("Unknown option " + key);
			}
		}
	}

	/// <summary>
	/// The option names of an option table, whose rows start with the name.
	/// </summary>
	internal static string[] plu(string[][] table)
	{
		string[] names = new string[table.Length];
		for (int i = 0; i < table.Length; i++)
		{
			names[i] = table[i][0];
		}
		return names;
	}
}
#endregion NestedStringMap class
