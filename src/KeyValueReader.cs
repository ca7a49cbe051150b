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
}
