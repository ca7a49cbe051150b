/*
 * Wraps a list of objects and enumerates it directly. A nested enumerator records the collection's
 * version at the moment it is created.
 */
using System.Collections;
using System.Collections.Generic;

internal partial class ObjectCollection3 : EncodedValue2, IEnumerable
{
	private sealed class ObjectCollectionEnumerator : EnumeratorBase, IStyleSource
	{
		private readonly ObjectCollection3 collection;

		private readonly int version;

		private int index;

		public ObjectCollectionEnumerator(ObjectCollection3 list)
		{
			collection = list;
			version = list.GetVersion();
		}

		/// <summary>
		/// The collection being read.
		/// </summary>
		public EncodedValue2 Identity()
		{
			return collection;
		}
	}

	private List<object> items;

	protected internal ObjectCollection3(int capacity)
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
	internal static ObjectCollection3 GetInstance(TaggedObject tagged, bool isExplicit)
	{
		IdentifiedValue inner = tagged.ToEncodedValue();
		if (isExplicit)
		{
			return (ObjectCollection3)inner.Identity();
		}
		ObjectCollection3 result = new ObjectCollection3(1);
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

	internal static ObjectCollection3 wjs(TaggedObject tagged, bool isExplicit)
	{
		return GetInstance(tagged, isExplicit);
	}

	/// <summary>
	/// DER SET: the element encodings in ascending byte order.
	/// </summary>
	internal override void WriteTo(StreamWrapper3 output)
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

	protected override bool IsEqualTo(EncodedValue2 other)
	{
		ObjectCollection3 set = (ObjectCollection3)other;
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
