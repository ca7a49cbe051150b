/*
 * czc: the node DestinationWrapper hands its ParentNode, built from the wrapped destination's state
 * (the PageLayoutBuilder with its page, location, zoom and fit mode), which it keeps.
 */
internal sealed class czc
{
	private readonly PageLayoutBuilder destination;

	internal czc(PageLayoutBuilder destination)
	{
		this.destination = destination;
	}
}
