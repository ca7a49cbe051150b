/*
 * Holds the proxy server address, port, proxy kind and credentials as plain values that are stored
 * without any checks, and turns them into the internal ProxyConfig form through ToNativeProxy.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// Contains proxy related information.
	/// </summary>
	public class HtmlToPdfProxyOptions
	{
		private string hostName;

		private string password;

		private int portNumber;

		private string username;

		/// <summary>
		/// Starts as NetworkProxyType.None, so a new instance names no proxy kind until Type is
		/// set.
		/// </summary>
		private NetworkProxyType type = NetworkProxyType.None;

		/// <summary>
		/// Gets or sets the host name or IP address of the proxy server.
		/// </summary>
		public string HostName
		{
			get
			{
				return hostName;
			}
			set
			{
				hostName = value;
			}
		}

		/// <summary>
		/// Gets or sets the password associated with the credentials of the proxy server.
		/// </summary>
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		/// <summary>
		/// Gets or sets the port number of the proxy server.
		/// </summary>
		public int PortNumber
		{
			get
			{
				return portNumber;
			}
			set
			{
				portNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the network proxy type.
		/// </summary>
		public NetworkProxyType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Gets or sets the username associated with the credentials of the proxy server.
		/// </summary>
		public string Username
		{
			get
			{
				return username;
			}
			set
			{
				username = value;
			}
		}

		/// <summary>
		/// Reads host name, port number, proxy kind, username and password at the moment of the call and puts
		/// them into a new ProxyConfig, so call it only after all settings are made.
		/// </summary>
		internal ProxyConfig ToNativeProxy()
		{
			return new ProxyConfig
			{
				HostName = HostName,
				PortNumber = PortNumber,
				Type = Type,
				Username = Username,
				Password = Password
			};
		}
	}
}
