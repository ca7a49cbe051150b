/*
 * Takes its identifier from the first node and its values from the second, casting each to the
 * expected type.
 */
using System.Runtime.CompilerServices;

internal sealed class KeyValueReader : IdentifiedValue
{
	private ObjectIdentifier identifier;

	private ObjectCollection3 values;

	internal KeyValueReader(NodeList nodes)
	{
		identifier = (ObjectIdentifier)(object)nodes[0];
		values = (ObjectCollection3)(object)nodes[1];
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

	internal ObjectCollection3 GetValues()
	{
		return values;
	}

	/// <summary>
	/// SEQUENCE { identifier, SET values }.
	/// </summary>
	public override EncodedValue2 Identity()
	{
		return NodeList.Of(identifier, values);
	}
}
