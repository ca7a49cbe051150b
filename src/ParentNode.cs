/*
 * ParentNode: base of DestinationWrapper, which hands it the node built from the wrapped
 * destination's state through SetNode. It keeps that node; no other member is used.
 */
internal abstract class ParentNode
{
	private czc node;

	/// <summary>
	/// Sets the node this parent holds.
	/// </summary>
	protected void SetNode(czc value)
	{
		node = value;
	}
}
