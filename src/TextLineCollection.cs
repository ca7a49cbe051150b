using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed partial class TextLineCollection : ObjectEnumerable
{
	#region PreBuild

	/// <summary>
	/// Adds every line through AddLine in array order after the parameterless constructor runs. A null
	/// array throws; an empty array adds nothing.
	/// </summary>
	public TextLineCollection(string[] lines) : this()
	{
		if (lines == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029585120));
		}
		foreach (string line in lines)
		{
			AddLine(line);
		}
	}

	#endregion

	public TextLineCollection()
	{
	}

	/// <summary>
	/// Appends one line to the item list.
	/// </summary>
	internal void AddLine(string line)
	{
		GetItems().Add(line);
	}
}
