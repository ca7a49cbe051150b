/// <summary>
/// Keeps the RemoteFetcher it was constructed with. It can only be constructed from inside the
/// class.
/// </summary>
internal sealed class OwnedSource : ResultWriter
{
  private readonly RemoteFetcher fetcher;
  
  private OwnedSource(RemoteFetcher fetcher)
  {
    this.fetcher = fetcher;
  }
}
