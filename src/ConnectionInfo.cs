/// <summary>
/// Holds a URI, optional credentials and a timeout. The constructors chain, so the null-URI check
/// always runs, and it throws NullReferenceException.
/// </summary>
internal sealed class ConnectionInfo {
	private System.Uri uri;
	private string userName;
	private string password;
	private int timeout;
	public ConnectionInfo(System.Uri uri) {
		if (uri
			== null) {
			throw new System.NullReferenceException(
				StringLookup.Get(-1029511484));
		}

		this.uri = uri;
	}

	public ConnectionInfo(
			System.Uri uri,
			string userName,
			string password)
		: this(
			uri) {
		this.userName = userName;
		this.password = password;
	}

	/// <summary>
	/// A timeout that is not passed stays 0.
	/// </summary>
	public ConnectionInfo(
			System.Uri uri,
			string userName,
			string password,
			int timeout)
		: this(
			uri,
			userName,
			password) {
		this.timeout = timeout;
	}
}
