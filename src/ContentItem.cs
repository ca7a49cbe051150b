/// <summary>
/// Value record tying a Rect2 reference to a content index and its ContentInfo.
/// </summary>
internal struct ContentItem
{
	public Rect2 contentRef;

	public int contentIndex;

	public ContentInfo contentInfo;
}
