/*
 * Parses exactly two items into an object identifier and an octet-string value; any other count
 * throws ArgumentException before either item is read.
 */
using System;

#pragma warning disable
internal sealed class ByteStringValue : IdentifiedValue
{
	private ObjectIdentifier identifier;

	private OctetStringValue value;

	private ByteStringValue(NodeList items)
	{
		if (items.GetCount() != 2)
		{
			throw new ArgumentException(",C=4B?$5:6#05?%;ks| Ms_LkQl{j_`e>|Ms>Cz~EjY`K&*^8mfanX~y7Yr+Y¹<5");
		}
		identifier = ObjectIdentifier.GetInstance(items[0]);
		value = OctetStringValue.GetInstance(items[1]);
	}

	internal static ByteStringValue GetInstance(object obj)
	{
		if (obj == null || obj is ByteStringValue)
		{
			return (ByteStringValue)obj;
		}
		return new ByteStringValue(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// SEQUENCE { identifier, value }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(identifier, value);
	}

	/// <summary>
	/// An empty value, used to read values from tagged values (FromTagged).
	/// </summary>
	internal ByteStringValue()
	{
	}

	/// <summary>
	/// The value a tagged value holds (the sequence inside the tag).
	/// </summary>
	internal ByteStringValue FromTagged(TaggedObject tagged, bool isExplicit)
	{
		return GetInstance(tagged.ToEncodedValue());
	}
}
