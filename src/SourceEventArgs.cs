/// <summary>
/// Event data that carries a StreamSink.
/// </summary>
internal sealed class SourceEventArgs : System.EventArgs
{
  private StreamSink sink;
  
  internal SourceEventArgs(StreamSink sink)
  {
    // A null sink is rejected at construction, so the stored sink is never null.
    if (sink == null)
    {
      throw new System.ArgumentNullException(StringLookup.sfz(-1029674959));
    }
    
    this.sink = sink;
  }
}
