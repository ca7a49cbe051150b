/*
 * Reads exactly three items in order: a typed header, an algorithm and a signature bit string. Any
 * other count throws before anything is read. The items array is not filled by this constructor.
 */
using System;

internal sealed class LinkedHeader : IdentifiedValue
{
	private LinkedHeader(NodeList sequence)
	{
		if (sequence.Count() != 3)
		{
			throw new ArgumentException(StringLookup.Get(-1029561439));
		}
		this.header = TypedHeader.FromObject(sequence[0]);
		this.algorithm = SequenceNode.FromObject(sequence[1]);
		this.signature = BitStringValue.FromObject(sequence[2]);
	}

	private readonly TypedHeader header;

	private readonly SequenceNode algorithm;

	private readonly BitStringValue signature;

	private ItemReference[] items;
}
