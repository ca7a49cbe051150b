/*
 * Reads two or three items: a reference key, data, and an optional signature bit string that is
 * only present in the three-item form. The error message for a wrong count ends with the count it
 * received.
 */
using System;

internal sealed class TableReference : IdentifiedValue
{
	private TableReference(NodeList sequence)
	{
		if (sequence.Count() != 2 && sequence.Count() != 3)
		{
			throw new ArgumentException(StringLookup.Get(-1029511335) + sequence.Count());
		}
		this.key = ArgumentLoader.FromObject(sequence[0]);
		this.data = ByteData.FromObject(sequence[1]);
		if (sequence.Count() == 3)
		{
			this.signature = BitStringValue.FromObject(sequence[2]);
		}
	}

	private ArgumentLoader key;

	private ByteData data;

	private BitStringValue signature;

	internal static TableReference GetInstance(object obj)
	{
		if (obj == null || obj is TableReference)
		{
			return (TableReference)obj;
		}
		return new TableReference(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// SEQUENCE { names, number, bit string OPTIONAL }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(this.key, this.data, this.signature);
	}
}
