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
		this.hff().Add(new SequenceNode(identifier, DefaultState.zzr));
		this.hff().Add(Asn1ValueBase.htm(parameters));
	}

	/// <summary>
	/// <b>Initializes a new instance of the NamedBlob class.</b>
	/// </summary>
	private NamedBlob(NodeList nodes)
	{
		// Anything other than exactly two elements is rejected before either element is read.
		if (nodes.__n1f6a7560501ada1e7547e62c() != 2)
		{
			throw new ArgumentException(StringLookup.sfz(-1029555890), StringLookup.sfz(-1029531013));
		}
		identifier = SequenceNode.nvs(nodes[0]);
		data = OctetStringValue.leu(nodes[1]).__nbf8289c5a570d7a7ae7ad635();
	}

	internal NodeList Elements;

	private SequenceNode identifier;

	private byte[] data;
}
