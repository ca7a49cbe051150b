/*
 * How the engine is to load the web content of a conversion: authentication, download cookies,
 * login, rendering engine, HTTP cache and proxy. The converter options and each HTML section
 * provide them.
 */
internal interface IConversionRequest
{
	AutoMode GetAuthenticationMode();

	string GetDownloadCookieDomain();

	string GetDownloadCookieName();

	string[] GetDownloadCookieNames();

	/// <summary>
	/// The user name for Basic or Digest authentication.
	/// </summary>
	string GetLoginUsername();

	/// <summary>
	/// The password for Basic or Digest authentication.
	/// </summary>
	string GetLoginPassword();

	PdfRenderingEngine GetRenderingEngine();

	HttpCacheCode GetHttpCache();

	/// <summary>
	/// The proxy, or null when there are no proxy options.
	/// </summary>
	ProxyConfig GetProxyConfig();

	/// <summary>
	/// The login before converting, or null when there are no login options.
	/// </summary>
	LoginConfig GetLoginConfig();
}
