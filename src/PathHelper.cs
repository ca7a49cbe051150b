/*
 * Platform facts for the engine paths: NeedsSingleThreadedApartment tells whether the engine worker thread needs a
 * single-threaded apartment (Windows), IsWindows whether the platform is Windows, GetRuntimeIdentifier the runtime
 * identifier folder (for example linux-x64) that native files live under.
 */
using System.Runtime.InteropServices;

internal static class PathHelper
{
	internal static bool NeedsSingleThreadedApartment()
	{
		return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
	}

	internal static bool IsWindows()
	{
		return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
	}

	internal static string GetRuntimeIdentifier()
	{
		string os = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "win" : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "osx" : "linux";
		return os + "-" + RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant();
	}
}
