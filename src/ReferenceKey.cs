/*
 * ReferenceKey: a list of general names (a SEQUENCE of tagged names, DescribedValue), e.g. the
 * issuer in an issuer-and-serial reference.
 */
using System.Collections.Generic;

/// <summary>
/// SEQUENCE OF general name.
/// </summary>
internal sealed class ReferenceKey : IdentifiedValue
{
	private readonly List<DescribedValue> names = new List<DescribedValue>();

	private ReferenceKey(NodeList sequence)
	{
		foreach (object name in sequence)
		{
			names.Add(DescribedValue.GetInstance(name));
		}
	}

	internal static ReferenceKey FromObject(object obj)
	{
		if (obj == null || obj is ReferenceKey)
		{
			return (ReferenceKey)obj;
		}
		return new ReferenceKey(NodeList.GetInstance(obj));
	}

	internal DescribedValue[] GetNames()
	{
		return names.ToArray();
	}

	public override EncodedValue2 Identity()
	{
		return NodeList.Of(names.ToArray());
	}
}
