/*
 * Abstract XML node that keeps its document reader. The base stores the node, name, prefix and
 * namespace first; then the required reader is stored before RunInitialize runs.
 */
using System;
using System.Xml.Linq;

#pragma warning disable
internal abstract class XmlBackedNode : NamedXmlNode
{
	private XmlDocumentReader reader;

	internal XmlBackedNode(XmlDocumentReader documentReader, XNode node, string name, string prefix, string namespaceUri)
		: base(node, name, prefix, namespaceUri)
	{
		if (documentReader == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms_LCden9a!mezjci9fj0&ibpmen9Ag×Ofntpmeo2g5");
		}
		reader = documentReader;
		RunInitialize();
	}
}
