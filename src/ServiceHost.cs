/*
 * Chooses how ApiClient reaches the engine: IsRemote(target) tells whether the target is a remote
 * service, GetRunner(target, backend) returns the object that runs a request (the engine program as a
 * child process), and PrepareLocalEngine prepares a local engine before its install path is checked.
 */
internal static class ServiceHost
{
	internal static bool IsRemote(ConnectionTarget target)
	{
		return target != null && target.ServiceUrl != null;
	}

	/// <summary>
	/// Local targets run the engine program as a child process. The remote service client
	/// (AsyncReader) is not in the build yet, so a remote target fails here.
	/// </summary>
	internal static LoaderBase GetRunner(ConnectionTarget target, BackendKind backend)
	{
		if (IsRemote(target))
		{
			throw new System.NotSupportedException("No remote converter service client in this build: " + target.ServiceUrl);
		}
		return ProcessRunner.Instance;
	}

	/// <summary>
	/// Local set-up before the install path is checked: native files embedded in the library (the
	/// engine's fonts) are extracted to a folder named after the engine program.
	/// </summary>
	internal static void PrepareLocalEngine(BackendKind backend)
	{
		if (NativeAssetLoader.IsAvailable())
		{
			NativeAssetLoader.ExtractNativeFolder(backend.GetExecutableName());
		}
	}
}
