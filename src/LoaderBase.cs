/*
 * Runs one engine request and returns the engine's exit code, synchronously or asynchronously.
 * ServiceHost picks the implementation (ProcessRunner for a local engine).
 */
using System.Threading;
using System.Threading.Tasks;

internal abstract class LoaderBase
{
	internal abstract int __n8bdb2aad0244ced16149e463(LoadRequest request);

	internal abstract Task<int> __n8bdb2aad0244ced16149e463(LoadRequest request, CancellationToken cancellationToken);
}
