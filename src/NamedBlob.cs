/*
 * A two-element encoded sequence: an object identifier followed by a block of bytes. The internal
 * constructor builds the elements from an OID string and raw bytes. The private constructor reads
 * them back from a node list.
 */
using System;

internal sealed class NamedBlob : NodeList
{
	/// <summary>
	/// <b>Initializes a new instance of the NamedBlob class.</b>
	/// </summary>
	internal NamedBlob(string oid, byte[] parameters)
	{
		ObjectIdentifierValue identifier = new ObjectIdentifierValue(oid);
		this.GetItems().Add(new SequenceNode(identifier, DefaultState.Value));
		this.GetItems().Add(Asn1ValueBase.CreateOctetString(parameters));
	}

	/// <summary>
	/// <b>Initializes a new instance of the NamedBlob class.</b>
	/// </summary>
	private NamedBlob(NodeList nodes)
	{
		// Anything other than exactly two elements is rejected before either element is read.
		if (nodes.GetCount() != 2)
		{
			throw new ArgumentException(StringLookup.sfz(-1029555890), StringLookup.sfz(-1029531013));
		}
		identifier = SequenceNode.GetInstance(nodes[0]);
		data = OctetStringValue.GetInstance(nodes[1]).GetOctets();
	}

	internal NodeList Elements;

	private SequenceNode identifier;

	private byte[] data;
}
