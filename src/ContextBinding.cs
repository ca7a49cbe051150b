/// <summary>
/// Passes the PositionedItem to the base and keeps the LineTextSource beside it.
/// </summary>
internal sealed class ContextBinding : bdt
{
	LineTextSource source;

	internal ContextBinding(PositionedItem item, LineTextSource source) : base(item)
	{
		this.source = source;
	}
}
