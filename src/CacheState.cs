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

  /// <summary>
  /// The process-wide gate, created on first use with the current limit.
  /// </summary>
  internal static AsyncGate GetGate()
  {
    if (gate == null)
    {
      lock (syncRoot)
      {
        if (gate == null)
        {
          gate = new AsyncGate(limit);
          IsInitialized = true;
        }
      }
    }
    return gate;
  }

  internal static int GetLimit()
  {
    return limit;
  }

  /// <summary>
  /// Sets the limit; the gate is rebuilt with it on next use.
  /// </summary>
  internal static void SetLimit(int value)
  {
    lock (syncRoot)
    {
      limit = value;
      gate = null;
    }
  }
}
