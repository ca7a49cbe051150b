/*
 * KeyIdentifierSequence: a public key record: the key's algorithm and its bits (a BIT STRING).
 * (Moved unchanged out of the decompiled Universal file, which is not compiled yet.)
 */
using System;

internal sealed class KeyIdentifierSequence : IdentifiedValue
{
	private SequenceNode identifier;

	private BitStringValue data;

	internal KeyIdentifierSequence(SequenceNode identifier, IdentifiedValue value)
	{
		data = new BitStringValue(value);
		this.identifier = identifier;
	}

	internal KeyIdentifierSequence(SequenceNode identifier, byte[] bytes)
	{
		data = new BitStringValue(bytes);
		this.identifier = identifier;
	}

	private KeyIdentifierSequence(NodeList items)
	{
		// Exactly two items are required, an identifier then the data; any other count throws
		// ArgumentException before either is read.
		if (items.GetCount() != 2)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		identifier = SequenceNode.GetInstance(items[0]);
		data = BitStringValue.GetInstance(items[1]);
	}

	internal static KeyIdentifierSequence GetInstance(object obj)
	{
		if (obj == null || obj is KeyIdentifierSequence)
		{
			return (KeyIdentifierSequence)obj;
		}
		return new KeyIdentifierSequence(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// The key's bits.
	/// </summary>
	internal BitStringValue GetIdentifier()
	{
		return data;
	}

	/// <summary>
	/// SEQUENCE { algorithm, key bits }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(identifier, data);
	}
}
