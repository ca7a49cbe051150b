/*
 * NodeFactory: turns a parsed item into the encoded value it stands for (ArgumentBinding reads the
 * first item of its sequence through it).
 */
using System;

/// <summary>
/// Makes encoded values from parsed items.
/// </summary>
internal sealed class NodeFactory
{
	/// <summary>
	/// The item as an encoded value: an encoded value as it is, a tagged item's inner value; any
	/// other item is not an encoded value and throws ArgumentException.
	/// </summary>
	internal IdentifiedValue Create(object item)
	{
		if (item is TaggedObject tagged)
		{
			return tagged.ToEncodedValue();
		}
		if (item is IdentifiedValue value)
		{
			return value;
		}
		throw new ArgumentException(item == null ? "null" : item.GetType().Name, nameof(item));
	}
}
