/// <summary>
/// Wraps a single IntEdgeRect reference.
/// </summary>
internal struct ValueHolder3
{
	public IntEdgeRect valueRef;
}
