/*
 * Serves as a hash key pairing a name string with a FontStyleFlags2 value, so two keys match only
 * when both the GetName() string and the GetStyle() style are equal.
 */
using System;

internal sealed partial class LookupKey
{
	private readonly string name;

	private readonly FontStyleFlags2 style;

	public LookupKey(string c, FontStyleFlags2 x)
	{
		name = c;
		style = x;
	}

	internal string GetName()
	{
		return name;
	}

	internal FontStyleFlags2 GetStyle()
	{
		return style;
	}

	public static bool operator ==(LookupKey c, LookupKey x)
	{
		// Casting to object avoids calling this operator again; two nulls are equal, a null and a
		// non-null are not.
		if ((object)c == null)
		{
			return (object)x == null;
		}
		return c.Equals(x);
	}

	public static bool operator !=(LookupKey c, LookupKey x)
	{
		return !(c == x);
	}

	public override int GetHashCode()
	{
		// Computed as (391 + nameHash) * 23 + styleHash; a null name counts as 0, giving 8993 plus
		// the style hash.
		int hash = (391 + ((this.GetName() != null) ? this.GetName().GetHashCode() : 0)) * 23;
		FontStyleFlags2 keyStyle = GetStyle();
		return hash + keyStyle.GetHashCode();
	}

	public override bool Equals(object c)
	{
		LookupKey other = c as LookupKey;
		if (other == null)
		{
			return false;
		}
		if (this.GetName() == other.GetName())
		{
			return GetStyle() == other.GetStyle();
		}
		return false;
	}

	public override string ToString()
	{
		return this.GetName();
	}
}
