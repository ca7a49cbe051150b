/*
 * Chooses how ApiClient reaches the engine: acvs(target) tells whether the target is a remote
 * service, acvs(target, backend) returns the object that runs a request, and aphq prepares a
 * local engine before its install path is checked.
 */
internal static class ServiceHost
{
	internal static bool acvs(ConnectionTarget target)
	{
		return target != null && target.ServiceUrl != null;
	}

	/// <summary>
	/// Local targets run the engine program as a child process. The remote service client
	/// (AsyncReader) is not in the build yet, so a remote target fails here.
	/// </summary>
	internal static LoaderBase acvs(ConnectionTarget target, BackendKind backend)
	{
		if (acvs(target))
		{
			throw new System.NotSupportedException(StringLookup.sfz(-1029302995) + target.ServiceUrl);
		}
		return ProcessRunner.Instance;
	}

	/// <summary>
	/// Makes sure the engine program of the given kind is executable before the install path is
	/// checked; on Windows nothing is needed.
	/// </summary>
	internal static void aphq(BackendKind backend)
	{
	}
}
