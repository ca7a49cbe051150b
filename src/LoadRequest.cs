/*
 * One request to the engine, built by ApiClient.CreateLoadRequest: the per-call folder, the names
 * of the request, output and statistics files in it, the request JSON, the install path, a tag,
 * session flags, the timeout in milliseconds and the engine kind.
 */
internal sealed class LoadRequest
{
	/// <summary>Full path of the per-call folder the engine works in.</summary>
	public string xpk;

	/// <summary>Request id; the request JSON is written under this name in xpk.</summary>
	public string xpl;

	/// <summary>Output file name, relative to xpk.</summary>
	public string xpm;

	/// <summary>Statistics file name, relative to xpk.</summary>
	public string xpn;

	/// <summary>The request JSON.</summary>
	public string xpo;

	/// <summary>Engine install folder, or null for a remote target.</summary>
	public string xpp;

	public string xpq;

	public bool xpr;

	public bool xps;

	/// <summary>Milliseconds after which the engine is stopped.</summary>
	public int xpt;

	public BackendKind xpu;
}
