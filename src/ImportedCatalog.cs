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
	/// twice is the same object; null when the file has no catalog.
	/// </summary>
	internal static PropertyBag Read(XrefTableReader reader)
	{
		return reader.Trailer == null ? null : Convert(reader, reader.Get(reader.Trailer, "Root"), new Dictionary<object, NodeValue>()) as PropertyBag;
	}

	private static NodeValue Convert(XrefTableReader reader, object value, Dictionary<object, NodeValue> done)
	{
		value = reader.Resolve(value);
		NodeValue result;
		if (value == null || value is TreeNode2)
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
		if (done.TryGetValue(value, out result))
		{
			return result;
		}
		List<object> array = value as List<object>;
		if (array != null)
		{
			ValueList list = new ValueList();
			done[value] = list;
			foreach (object item in array)
			{
				NodeValue converted = Convert(reader, item, done);
				if (converted != null)
				{
					list.Add(converted);
				}
			}
			return list;
		}
		PropertyBag dictionary = new PropertyBag();
		done[value] = dictionary;
		foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)value)
		{
			NodeValue converted = Convert(reader, entry.Value, done);
			if (converted != null)
			{
				dictionary.Set(entry.Key, converted);
			}
		}
		return dictionary;
	}
}
