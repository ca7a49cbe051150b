/// <summary>
/// Value record tying a IntEdgeRect reference to a content index and its ContentInfo.
/// </summary>
internal struct ContentItem
{
	public IntEdgeRect contentRef;

	public int contentIndex;

	public ContentInfo contentInfo;
}
