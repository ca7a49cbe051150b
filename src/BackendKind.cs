/*
 * Which rendering engine program serves a conversion. ztr() is the file name of the engine
 * program inside the install path (HtmlToPdfOptions.ChromiumEnginePath); ztb is the default
 * engine.
 */
internal sealed class BackendKind
{
	/// <summary>
	/// The default engine: the Chromium-based program.
	/// </summary>
	internal static readonly BackendKind ztb = new BackendKind("html-engine");

	private readonly string executable;

	private BackendKind(string executable)
	{
		this.executable = executable;
	}

	internal string ztr()
	{
		return this.executable;
	}
}
