/// <summary>
/// Gathers items into an untyped list alongside a frame and a key store.
/// </summary>
internal sealed class Collector
{
  private WrappedFrame frame;
  
  private X509Extensions keyStore;
  
  private System.Collections.IList items = new System.Collections.Generic.List<object>();
  
  private sealed class Pair
  {
    /// <summary>
    /// Nested pairing of an envelope with the key store it belongs to.
    /// </summary>
    private DerivedKeyEnvelope envelope;
    
    private X509Extensions keyStore;
    
    internal Pair(DerivedKeyEnvelope envelope, X509Extensions keyStore)
    {
      this.envelope = envelope;
      
      this.keyStore = keyStore;
    }
  }
}
