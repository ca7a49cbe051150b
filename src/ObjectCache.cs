/*
 * ObjectCache: the class ObjectCache.
 * (Moved unchanged out of cf.cs, which is not compiled yet.)
 */
using System.Collections.Generic;

/// <summary>
/// A single static dictionary shared by every user in the process.
/// </summary>
internal sealed class ObjectCache
{
  private static Dictionary<object, object> cache = new Dictionary<object, object>();
}
