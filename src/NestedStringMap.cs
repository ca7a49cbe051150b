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
	internal string Get(string name)
	{
		string value;
		if (TryGetValue(name, out value))
		{
			return value;
		}
		return parent == null ? null : parent.Get(name);
	}

	/// <summary>
	/// The parent map, which holds the defaults.
	/// </summary>
	internal NestedStringMap GetParent()
	{
		return parent;
	}

	/// <summary>
	/// A boolean option: "on" is true and "off" is false; a missing or other value throws
	/// ArgumentException.
	/// </summary>
	internal bool GetBool(string name)
	{
		string value = Get(name);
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
	internal void CheckOptions(char prefix, string[] names)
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
	internal static string[] GetOptionNames(string[][] table)
	{
		string[] names = new string[table.Length];
		for (int i = 0; i < table.Length; i++)
		{
			names[i] = table[i][0];
		}
		return names;
	}

	/// <summary>
	/// Whether a flag option is set: it is given here or in the defaults, and not as "off".
	/// </summary>
	internal bool Contains(string name)
	{
		string value = Get(name);
		return value != null && value != "off";
	}

	/// <summary>
	/// A numeric option as a float. A missing option throws ArgumentException and a value that is
	/// not a number throws FormatException.
	/// </summary>
	internal float GetFloat(string name)
	{
		string value = Get(name);
		if (value == null)
		{
			throw new ArgumentException("Option " + name + " is not set");
		}
		return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A numeric option as an int, with the same errors as GetFloat.
	/// </summary>
	internal int GetInt(string name)
	{
		string value = Get(name);
		if (value == null)
		{
			throw new ArgumentException("Option " + name + " is not set");
		}
		return int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A copy of the defaults alone (the parent's values without this map's own), to tell whether
	/// an option was given a value other than its default.
	/// </summary>
	internal NestedStringMap Clone()
	{
		NestedStringMap copy = new NestedStringMap(parent == null ? null : parent.GetParent());
		if (parent != null)
		{
			foreach (KeyValuePair<string, string> entry in parent)
			{
				copy[entry.Key] = entry.Value;
			}
		}
		return copy;
	}
}
#endregion NestedStringMap class
