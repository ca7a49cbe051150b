/*
 * Abstract base for an XML node. It keeps the reader it was built from and a string-keyed property
 * dictionary. Each subclass supplies its own display name. The base call takes its values from
 * reader.GetRdfElement() and three fixed looked-up strings. The extra setup call runs only when its
 * companion call returns a non-null value.
 */
using System;
using System.Collections.Generic;
using SelectPdf;

internal abstract class ContextBase : NamedXmlNode
{
	protected abstract string GetDisplayName();

	/// <summary>
	/// <b>Initializes a new instance of the ContextBase class.</b>
	/// </summary>
	protected internal ContextBase(XmlDocumentReader reader)
	: base(reader.GetRdfElement(), StringLookup.sfz(-1029572672), StringLookup.sfz(-1029292328), StringLookup.sfz(-1029295805))
	{
		if (reader == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029494474));
		}
		this.reader = reader;
		properties = new Dictionary<string, object>();
		if (GetElement() != null)
		{
			RunInitialize();
		}
	}

	private XmlDocumentReader reader;

	private Dictionary<string, object> properties;
}
