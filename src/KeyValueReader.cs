/*
 * Takes its identifier from the first node and its values from the second, casting each to the
 * expected type.
 */
using System.Runtime.CompilerServices;

internal sealed class KeyValueReader : IdentifiedValue
{
	private ObjectIdentifier identifier;

	private Asn1Set values;

	internal KeyValueReader(NodeList nodes)
	{
		identifier = (ObjectIdentifier)(object)nodes[0];
		values = (Asn1Set)(object)nodes[1];
	}

	internal static KeyValueReader GetInstance(object obj)
	{
		if (obj == null || obj is KeyValueReader)
		{
			return (KeyValueReader)obj;
		}
		return new KeyValueReader(NodeList.GetInstance(obj));
	}

	internal ObjectIdentifier GetIdentifier()
	{
		return identifier;
	}

	internal Asn1Set GetValues()
	{
		return values;
	}

	/// <summary>
	/// SEQUENCE { identifier, SET values }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(identifier, values);
	}
}
