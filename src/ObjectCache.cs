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

  /// <summary>
  /// The solid brush of the default colour, made once and then shared from the cache.
  /// </summary>
  internal static BrushBase GetDefaultLayout()
  {
    lock (cache)
    {
      object brush;
      if (!cache.TryGetValue(typeof(SolidColorBrush), out brush))
      {
        cache[typeof(SolidColorBrush)] = brush = new SolidColorBrush(NodeKey.GetDefaultColor());
      }
      return (BrushBase)brush;
    }
  }

  /// <summary>
  /// The colour of a legend's title: the default text colour (see NodeKey.GetDefaultColor).
  /// </summary>
  internal static ColorValue GetTitleColor()
  {
    return NodeKey.GetDefaultColor();
  }

  /// <summary>
  /// The colour of a legend's entries: the default text colour.
  /// </summary>
  internal static ColorValue GetTextColor()
  {
    return NodeKey.GetDefaultColor();
  }
}
