/*
 * ResourceStreams: opens the resources embedded in this library by name (KeywordTable reads its
 * keyword list from one).
 */
using System.IO;

internal static class ResourceStreams
{
	/// <summary>
	/// The embedded resource of that name, or null when the library has none by that name.
	/// </summary>
	internal static Stream GetStream(string name)
	{
		return typeof(ResourceStreams).Assembly.GetManifestResourceStream(name);
	}
}
