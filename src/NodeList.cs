/*
 * NodeList: an ASN.1 SEQUENCE, an ordered list of encoded values, written in DER as the
 * universal constructed tag 16 followed by the encodings of its items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ordered list of ASN.1 values (SEQUENCE).
/// </summary>
internal class NodeList : Asn1ValueBase, IEnumerable
{
	private readonly List<object> items = new List<object>();

	internal NodeList()
	{
	}

	internal List<object> GetItems() => items;

	internal int Count() => items.Count;

	internal int GetCount() => items.Count;

	internal IdentifiedValue this[int index] => (IdentifiedValue)items[index];

	public IEnumerator GetEnumerator() => items.GetEnumerator();

	/// <summary>
	/// obj itself when it is a sequence, its inner value when it is an explicit tag around one,
	/// the decoded sequence when it is DER bytes; null stays null, anything else throws.
	/// </summary>
	internal static NodeList GetInstance(object obj)
	{
		if (obj == null || obj is NodeList)
		{
			return (NodeList)obj;
		}
		if (obj is byte[] bytes)
		{
			return GetInstance(FromBytes(bytes));
		}
		if (obj is TaggedObject tagged)
		{
			return GetInstance(tagged.ToEncodedValue());
		}
		if (obj is IdentifiedValue value && value.Identity() is NodeList list)
		{
			return list;
		}
		throw new ArgumentException(StringLookup.Get(-1029555890));
	}

	internal static NodeList FromObject(object obj) => GetInstance(obj);

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0x20, (int)ValueKind.Sequence, EncodeAll(items));
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		NodeList list = (NodeList)other;
		if (list.items.Count != items.Count)
		{
			return false;
		}
		for (int i = 0; i < items.Count; i++)
		{
			if (!items[i].Equals(list.items[i]))
			{
				return false;
			}
		}
		return true;
	}

	public override int GetKind() => (int)ValueKind.Sequence;

	/// <summary>
	/// A sequence of the given values in order, leaving out the null ones (absent optional
	/// fields).
	/// </summary>
	internal static NodeList Of(params IdentifiedValue[] values)
	{
		NodeList list = new NodeList();
		foreach (IdentifiedValue value in values)
		{
			if (value != null)
			{
				list.items.Add(value);
			}
		}
		return list;
	}
}
