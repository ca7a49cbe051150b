/*
 * ArgumentLoader: a list of general names (a SEQUENCE of tagged names, DescribedValue), e.g. the
 * issuer in an issuer-and-serial reference.
 */
using System.Collections.Generic;

/// <summary>
/// SEQUENCE OF general name.
/// </summary>
internal sealed class ArgumentLoader : IdentifiedValue
{
	private readonly List<DescribedValue> names = new List<DescribedValue>();

	/// <summary>
	/// An empty list, used to read lists from tagged values (FromTagged, FromTagged).
	/// </summary>
	internal ArgumentLoader()
	{
	}

	private ArgumentLoader(NodeList sequence)
	{
		foreach (object name in sequence)
		{
			names.Add(DescribedValue.GetInstance(name));
		}
	}

	internal static ArgumentLoader FromObject(object obj)
	{
		if (obj == null || obj is ArgumentLoader)
		{
			return (ArgumentLoader)obj;
		}
		return new ArgumentLoader(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// The list inside a tagged value: its one element when explicit, otherwise the tag's
	/// elements themselves.
	/// </summary>
	internal ArgumentLoader FromTagged(TaggedObject tagged, bool isExplicit)
	{
		IdentifiedValue inner = tagged.ToEncodedValue();
		if (isExplicit || !tagged.IsExplicit)
		{
			return FromObject(inner);
		}
		return new ArgumentLoader(NodeList.Of(inner));
	}

	internal DescribedValue[] GetNames()
	{
		return names.ToArray();
	}

	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(names.ToArray());
	}
}
