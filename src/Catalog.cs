/// <summary>
/// Three lookups keyed by integer: single MarkRecord entries, AnchorPoint arrays, and lists of AnchorPoint arrays.
/// </summary>
internal sealed class Catalog
{
  /// <summary>
  /// All three start as empty Dictionary instances, but they are typed as IDictionary, so any
  /// implementation can be assigned later.
  /// </summary>
  internal System.Collections.Generic.IDictionary<int, MarkRecord> Sprites;
  
  internal System.Collections.Generic.IDictionary<int, AnchorPoint[]> Frames;
  
  internal System.Collections.Generic.IDictionary<int, System.Collections.Generic.IList<AnchorPoint[]>> Sequences;
  
  internal Catalog()
  {
    this.Sprites = new System.Collections.Generic.Dictionary<int, MarkRecord>();
    
    this.Frames = new System.Collections.Generic.Dictionary<int, AnchorPoint[]>();
    
    this.Sequences = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<AnchorPoint[]>>();
  }
}
