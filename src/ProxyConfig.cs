/*
 * The proxy server the rendering engine goes through, as HtmlToPdfProxyOptions.ToNativeProxy
 * copies it from the public options: host, port, proxy kind and the credentials.
 */
internal sealed class ProxyConfig
{
	internal string HostName;

	internal int PortNumber;

	internal SelectPdf.Universal.NetworkProxyType Type;

	internal string Username;

	internal string Password;
}
