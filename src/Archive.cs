/// <summary>
/// Archive entry bound to a host and owner fixed at construction. It carries data, a signature, a
/// size range, flags, a name, pending entries, a stream and a scale that defaults to 1. Nested
/// types hold regions, points, references, a counter, a node, and a cached glyph comparison.
/// </summary>
internal sealed class Archive
{
  internal readonly csi Host;
  
  internal readonly auo Owner;
  
  internal byte[] Data;
  
  internal byte[] Signature;
  
  internal float Min;
  
  internal float Max;
  
  internal bool Visible;
  
  internal bool Locked;
  
  internal string Name;
  
  internal System.Collections.Generic.List<PendingItem> Entries;
  
  internal System.IO.Stream Stream;
  
  internal float Scale = 1f;
  
  internal Archive(csi host, auo owner)
  {
    this.Host = host;
    
    this.Owner = owner;
  }
  
  [System.Serializable]
  private sealed class SortCache
  {
    public static readonly Archive.SortCache Instance = new Archive.SortCache();
    
    /// <summary>
    /// Static slot, so one comparison delegate can be reused across all archives.
    /// </summary>
    public static System.Comparison<GlyphInfo> GlyphComparison;
  }
  
  internal sealed class Region
  {
    /// <summary>
    /// Defaults to float.MaxValue, so any finite size stays below the limit until one is set.
    /// </summary>
    public float MaxSize = float.MaxValue;
    
    public int Id;
    
    public PageContent Kind;
    
    public float Left;
    
    public float Top;
    
    public float Right;
    
    public float Bottom;
  }
  
  private sealed class Point2
  {
    public float X;
    
    public float Y;
  }
  
  private sealed class Reference
  {
    public DocumentEngine Target;
  }
  
  private sealed class Counter
  {
    public int Count;
  }
  
  private sealed class NodeHolder
  {
    public PendingItem Node;
  }
}
