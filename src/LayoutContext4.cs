/// <summary>
/// Layout context bound to one LayoutSession.SessionEntry.
/// </summary>
internal sealed class LayoutContext4 : LayoutContextBase
{
	private LayoutSession.SessionEntry sessionEntry;
}
