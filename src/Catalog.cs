/// <summary>
/// Three lookups keyed by integer: single adx entries, awu arrays, and lists of awu arrays.
/// </summary>
internal sealed class Catalog
{
  /// <summary>
  /// All three start as empty Dictionary instances, but they are typed as IDictionary, so any
  /// implementation can be assigned later.
  /// </summary>
  internal System.Collections.Generic.IDictionary<int, adx> Sprites;
  
  internal System.Collections.Generic.IDictionary<int, awu[]> Frames;
  
  internal System.Collections.Generic.IDictionary<int, System.Collections.Generic.IList<awu[]>> Sequences;
  
  internal Catalog()
  {
    this.Sprites = new System.Collections.Generic.Dictionary<int, adx>();
    
    this.Frames = new System.Collections.Generic.Dictionary<int, awu[]>();
    
    this.Sequences = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<awu[]>>();
  }
}
