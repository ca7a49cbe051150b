/*
 * LayoutSession: a layout session whose entries (SessionEntry) a LayoutContext4 is bound to. No
 * member of either is used in this code, so they hold nothing yet.
 */
internal sealed class LayoutSession
{
	internal sealed class SessionEntry
	{
	}
}
