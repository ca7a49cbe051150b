/*
 * Identified value that keeps the node list passed to its private constructor.
 */
using SelectPdf;

internal sealed class WrappedNode : IdentifiedValue
{
	private WrappedNode(NodeList nodes)
	{
		this.nodes = nodes;
	}

	private readonly NodeList nodes;

	public override Asn1ValueBase Identity()
	{
		return this.nodes;
	}
}
