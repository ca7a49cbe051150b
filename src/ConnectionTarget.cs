/*
 * Where ApiClient sends its requests: a remote converter service when ServiceUrl is set,
 * otherwise (or when no target is given) the local engine program.
 */
internal sealed class ConnectionTarget
{
	public System.Uri ServiceUrl;
}
