/*
 * Loads a request asynchronously through a RemoteFetcher and maps the fetched manifest, together
 * with the original request, into an int result.
 */
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class AsyncReader : LoaderBase
{
    private readonly RemoteFetcher fetcher;

    private AsyncReader(RemoteFetcher fetcher)
    {
        this.fetcher = fetcher;
    }

    internal async Task<int> LoadAsync(LoadRequest request, CancellationToken cancellationToken)
    {
        // The fetch of request.Location runs while the arguments are evaluated, and only the outer
        // call receives the cancellation token. ConfigureAwait(false) lets the mapping continue
        // without the captured context.
        Manifest manifest = await this.fetcher.Request(StringLookup.GetString(-1029302995), AsyncReader.Map(request), this.fetcher.Request(request.Location), cancellationToken).ConfigureAwait(false);
        return AsyncReader.Map(request, manifest);
    }
}
