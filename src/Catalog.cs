/// <summary>
/// Three lookups keyed by integer: single edp entries, crt arrays, and lists of crt arrays.
/// </summary>
internal sealed class Catalog
{
  /// <summary>
  /// All three start as empty Dictionary instances, but they are typed as IDictionary, so any
  /// implementation can be assigned later.
  /// </summary>
  internal System.Collections.Generic.IDictionary<int, edp> Sprites;
  
  internal System.Collections.Generic.IDictionary<int, crt[]> Frames;
  
  internal System.Collections.Generic.IDictionary<int, System.Collections.Generic.IList<crt[]>> Sequences;
  
  internal Catalog()
  {
    this.Sprites = new System.Collections.Generic.Dictionary<int, edp>();
    
    this.Frames = new System.Collections.Generic.Dictionary<int, crt[]>();
    
    this.Sequences = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<crt[]>>();
  }
}
