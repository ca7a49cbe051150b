/// <summary>
/// One static object, created once per application domain, for callers that lock on SyncRoot.
/// </summary>
internal static class SyncLocks
{
	internal static readonly object SyncRoot = new object();
}
