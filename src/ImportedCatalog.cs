/*
 * The catalog of a PDF read by XrefTableReader, given in the object model (PropertyBag, ValueList,
 * NumericValue, NormalizedString, EncodedText, BlobValue): the code that reads a held document's
 * catalog (signature detection, the structure tree) reads an appended file's the same way.
 */
using System.Collections.Generic;

internal static class ImportedCatalog
{
	/// <summary>
	/// The catalog (/Root of the trailer) with all it refers to, references resolved; a value met
	/// twice is the same object; null when the file has no catalog. Dictionaries and arrays are
	/// filled from a work list, so long chains (outline items, page trees) need no deep recursion.
	/// </summary>
	internal static PropertyBag Read(XrefTableReader reader)
	{
		if (reader.Trailer == null)
		{
			return null;
		}
		Dictionary<object, NodeValue> done = new Dictionary<object, NodeValue>();
		Stack<object> pending = new Stack<object>();
		NodeValue catalog = Convert(reader, reader.Get(reader.Trailer, "Root"), done, pending);
		while (pending.Count > 0)
		{
			object value = pending.Pop();
			List<object> array = value as List<object>;
			if (array != null)
			{
				ValueList list = (ValueList)done[value];
				foreach (object item in array)
				{
					NodeValue converted = Convert(reader, item, done, pending);
					if (converted != null)
					{
						list.Add(converted);
					}
				}
				continue;
			}
			PropertyBag dictionary = (PropertyBag)done[value];
			foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)value)
			{
				NodeValue converted = Convert(reader, entry.Value, done, pending);
				if (converted != null)
				{
					dictionary.Set(entry.Key, converted);
				}
			}
		}
		return catalog as PropertyBag;
	}

	/// <summary>
	/// The value in the object model; a dictionary or array met for the first time is given empty
	/// and put on the work list to be filled.
	/// </summary>
	private static NodeValue Convert(XrefTableReader reader, object value, Dictionary<object, NodeValue> done, Stack<object> pending)
	{
		value = reader.Resolve(value);
		NodeValue result;
		if (value == null || value is IndirectObjectId)
		{
			return null;
		}
		if (value is bool)
		{
			return new BlobValue((bool)value);
		}
		if (value is long)
		{
			return new NumericValue((long)value);
		}
		if (value is double)
		{
			return new NumericValue((double)value);
		}
		if (value is string)
		{
			return new NormalizedString((string)value);
		}
		if (value is byte[])
		{
			return new EncodedText((byte[])value);
		}
		if (!done.TryGetValue(value, out result))
		{
			result = value is List<object> ? new ValueList() : new PropertyBag();
			done[value] = result;
			pending.Push(value);
		}
		return result;
	}
}
