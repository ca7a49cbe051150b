/*
 * Which rendering engine program serves a conversion. GetExecutableName() is the file name of the engine
 * program inside the install path (HtmlToPdfOptions.ChromiumEnginePath); Default is the default
 * engine.
 */
internal sealed class BackendKind
{
	/// <summary>
	/// The default engine: the Chromium-based program.
	/// </summary>
	internal static readonly BackendKind Default = new BackendKind("html-engine");

	private readonly string executable;

	private BackendKind(string executable)
	{
		this.executable = executable;
	}

	internal string GetExecutableName()
	{
		return this.executable;
	}
}
