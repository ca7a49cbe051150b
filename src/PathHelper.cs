/*
 * Platform facts for the engine paths: kiw tells whether the engine worker thread needs a
 * single-threaded apartment (Windows), kix whether the platform is Windows, akcy the runtime
 * identifier folder (for example linux-x64) that native files live under.
 */
using System.Runtime.InteropServices;

internal static class PathHelper
{
	internal static bool kiw()
	{
		return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
	}

	internal static bool kix()
	{
		return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
	}

	internal static string akcy()
	{
		string os = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "win" : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "osx" : "linux";
		return os + "-" + RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant();
	}
}
