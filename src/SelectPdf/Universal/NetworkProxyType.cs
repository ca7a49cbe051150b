/*
 * The kind of network proxy the rendering engine goes through; None, the default, names none.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The network proxy type.
	/// </summary>
	public enum NetworkProxyType
	{
		/// <summary>No proxy kind given.</summary>
		None,
		/// <summary>An HTTP proxy.</summary>
		Http,
		/// <summary>A SOCKS4 proxy.</summary>
		Socks4,
		/// <summary>A SOCKS5 proxy.</summary>
		Socks5
	}
}
