/*
 * The proxy server the rendering engine goes through, as HtmlToPdfProxyOptions.ToNativeProxy
 * copies it from the public options: host, port and the credentials.
 */
internal sealed class ProxyConfig
{
	internal string HostName;

	internal int PortNumber;

	internal string Username;

	internal string Password;
}
