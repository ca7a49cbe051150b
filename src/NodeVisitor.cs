/// <summary>
/// Base visitor over ClipRange items with one visited flag each; subclasses implement TryVisit and
/// Visit for a box between start and end.
/// </summary>
internal abstract class NodeVisitor
{
	internal ClipRange[] items;

	internal int count;

	internal bool[] visitedFlags;

	internal bool dirty;

	internal abstract bool TryVisit(IntSampleBlock context, BoxBase box, int start, int end);

	internal abstract void Visit(BoxBase box, int start, int end);

	internal NodeVisitor(ClipRange[] ranges, int rangeCount)
	{
		items = ranges;
		count = rangeCount;
		visitedFlags = new bool[rangeCount];
	}
}
