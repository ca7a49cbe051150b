using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class ElementList : IEnumerable<ObjectReference3>, IEnumerable
{
	private readonly List<ObjectReference3> items;

	#region PreBuild

	public ElementList()
	{
		items = new List<ObjectReference3>();
	}

	public ElementList(int capacity)
	{
		items = new List<ObjectReference3>(capacity);
	}
	#endregion

	#region BuildMethods

	public IEnumerator<ObjectReference3> GetEnumerator()
	{
		// Casting the list's struct enumerator to the interface boxes it, so one boxed enumerator
		// is returned per call.
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	/// <summary>
	/// Joins the items with single spaces using each item's ToString, so three items a, b, c give a
	/// b c. An empty list gives an empty string.
	/// </summary>
	public override string ToString()
	{
		if (items.Count == 0)
		{
			return string.Empty;
		}
		var builder = new StringBuilder();
		builder.Append(items[0]);
		for (int index = 1; index < items.Count; index++)
		{
			builder.Append(' ');
			builder.Append(items[index]);
		}
		return builder.ToString();
	}
	#endregion
}
