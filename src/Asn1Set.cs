/*
 * Wraps a list of objects and enumerates it directly. A nested enumerator records the collection's
 * version at the moment it is created.
 */
using System.Collections;
using System.Collections.Generic;

internal partial class Asn1Set : Asn1ValueBase, IEnumerable
{
	private sealed class ObjectCollectionEnumerator : EnumeratorBase, IAsn1Convertible
	{
		private readonly Asn1Set collection;

		private readonly int version;

		private int index;

		public ObjectCollectionEnumerator(Asn1Set list)
		{
			collection = list;
			version = list.GetVersion();
		}

		/// <summary>
		/// The collection being read.
		/// </summary>
		public Asn1ValueBase Identity()
		{
			return collection;
		}
	}

	private List<object> items;

	protected internal Asn1Set(int capacity)
	{
		items = new List<object>(capacity);
	}

	public override string ToString()
	{
		// This returns the list's own ToString, which gives the type name, not the items.
		return items.ToString();
	}

	public virtual IEnumerator GetEnumerator()
	{
		// This uses the list's enumerator rather than ObjectCollectionEnumerator, so changing
		// items during enumeration makes MoveNext throw.
		return items.GetEnumerator();
	}
	/// <summary>
	/// Counts changes to the items, so a reader can tell that the set changed under it.
	/// </summary>
	private int changeCount;

	internal int GetVersion()
	{
		return changeCount;
	}

	internal void Add(object item)
	{
		items.Add(item);
		changeCount++;
	}

	internal int Count()
	{
		return items.Count;
	}

	internal IdentifiedValue this[int index] => (IdentifiedValue)items[index];

	/// <summary>
	/// The set inside a tagged value: read explicitly, the tag's one element is the set; read
	/// implicitly, the tag's elements are the set's (one element when the reader saw one).
	/// </summary>
	internal static Asn1Set GetInstance(TaggedObject tagged, bool isExplicit)
	{
		IdentifiedValue inner = tagged.ToEncodedValue();
		if (isExplicit)
		{
			return (Asn1Set)inner.Identity();
		}
		Asn1Set result = new Asn1Set(1);
		if (!tagged.IsExplicit && inner is NodeList list)
		{
			foreach (object item in list)
			{
				result.Add(item);
			}
		}
		else
		{
			result.Add(inner);
		}
		return result;
	}

	/// <summary>
	/// DER SET: the element encodings in ascending byte order.
	/// </summary>
	internal override void WriteTo(Asn1Writer output)
	{
		List<byte[]> encodings = new List<byte[]>();
		foreach (object item in items)
		{
			encodings.Add(((IdentifiedValue)item).Identity().GetEncoded());
		}
		encodings.Sort(CompareEncodings);
		System.IO.MemoryStream contents = new System.IO.MemoryStream();
		foreach (byte[] encoding in encodings)
		{
			contents.Write(encoding, 0, encoding.Length);
		}
		WriteElement(output, 0x20, (int)ValueKind.Set, contents.ToArray());
	}

	private static int CompareEncodings(byte[] a, byte[] b)
	{
		int length = System.Math.Min(a.Length, b.Length);
		for (int i = 0; i < length; i++)
		{
			if (a[i] != b[i])
			{
				return a[i] - b[i];
			}
		}
		return a.Length - b.Length;
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		Asn1Set set = (Asn1Set)other;
		if (set.items.Count != items.Count)
		{
			return false;
		}
		for (int i = 0; i < items.Count; i++)
		{
			if (!items[i].Equals(set.items[i]))
			{
				return false;
			}
		}
		return true;
	}

	public override int GetKind()
	{
		return (int)ValueKind.Set;
	}
}
