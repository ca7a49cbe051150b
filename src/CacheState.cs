/// <summary>
/// Shared static state: an initialized flag, a volatile gate, a limit starting at 8, and a lock
/// object.
/// </summary>
internal static class CacheState
{
  internal static bool IsInitialized;
  private static volatile AsyncGate gate;
  private static int limit = 8;
  private static readonly object syncRoot = new object();
}
