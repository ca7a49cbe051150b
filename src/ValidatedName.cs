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

	/// <summary>
	/// An IA5String holds 7-bit characters only.
	/// </summary>
	private static bool IsValidName(string name)
	{
		foreach (char c in name)
		{
			if (c > 0x7F)
			{
				return false;
			}
		}
		return true;
	}

	internal static ValidatedName GetInstance(object obj)
	{
		if (obj == null || obj is ValidatedName)
		{
			return (ValidatedName)obj;
		}
		if (obj is TaggedObject tagged)
		{
			// Read implicitly: the tag holds the characters themselves.
			IdentifiedValue inner = tagged.ToEncodedValue();
			if (inner is OctetStringValue octets)
			{
				return new ValidatedName(System.Text.Encoding.ASCII.GetString(octets.GetOctets()), false);
			}
			return GetInstance(inner);
		}
		if (obj is ITextValue text)
		{
			return new ValidatedName(text.GetDisplayText(), false);
		}
		throw new ArgumentException(StringLookup.Get(-1029562037));
	}

	public override string GetDisplayText()
	{
		return name;
	}

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.Ia5String, System.Text.Encoding.ASCII.GetBytes(name));
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return name == ((ValidatedName)other).name;
	}

	public override int GetKind()
	{
		return (int)ValueKind.Ia5String;
	}
}
