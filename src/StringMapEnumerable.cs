/*
 * String entries read from an XML document. Moved out of the decompiled Universal file, which is
 * not compiled yet.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

internal sealed class StringMapEnumerable : IEnumerable
{
	private PropertyBag properties;

	private XmlDocumentReader reader;

	private Dictionary<string, string> entries = new Dictionary<string, string>();

	public IEnumerator GetEnumerator()
	{
		// Enumerates the entries dictionary itself, so the items are its key/value pairs in the
		// dictionary's own order.
		return entries.GetEnumerator();
	}
}
