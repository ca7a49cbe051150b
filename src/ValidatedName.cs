/*
 * Stores a name after checking it. A null name is always rejected, and IsValidName is checked only
 * when directAccess is true.
 */
using System;

internal sealed partial class ValidatedName : DisplayNamedObject
{
	private string name;

	internal ValidatedName(string name, bool directAccess)
	{
		if (name == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029562018));
		}
		if (directAccess && !IsValidName(name))
		{
			throw new ArgumentException(StringLookup.Get(-1029562037));
		}
		this.name = name;
	}
}
