/*
 * One request to the engine, built by ApiClient.CreateLoadRequest: the per-call folder, the names
 * of the request, output and statistics files in it, the request JSON, the install path, a tag,
 * session flags, the timeout in milliseconds and the engine kind.
 */
internal sealed class LoadRequest
{
	/// <summary>Full path of the per-call folder the engine works in.</summary>
	public string Folder;

	/// <summary>Request id; the request JSON is written under this name in Folder.</summary>
	public string RequestId;

	/// <summary>Output file name, relative to Folder.</summary>
	public string OutputFile;

	/// <summary>Statistics file name, relative to Folder.</summary>
	public string StatsFile;

	/// <summary>The request JSON.</summary>
	public string RequestJson;

	/// <summary>Engine install folder, or null for a remote target.</summary>
	public string InstallPath;

	public string RequestTag;

	public bool ReuseSession;

	public bool AutoUpdate;

	/// <summary>Milliseconds after which the engine is stopped.</summary>
	public int TimeoutMs;

	public BackendKind Backend;
}
