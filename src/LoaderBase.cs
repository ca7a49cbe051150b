/*
 * Runs one engine request and returns the engine's exit code, synchronously or asynchronously.
 * ServiceHost picks the implementation (ProcessRunner for a local engine).
 */
using System.Threading;
using System.Threading.Tasks;

internal abstract class LoaderBase
{
	internal abstract int Run(LoadRequest request);

	internal abstract Task<int> RunAsync(LoadRequest request, CancellationToken cancellationToken);
}
