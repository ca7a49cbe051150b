/*
 * CertificateCollector: downloads the certificate revocation lists a certificate names in its CRL
 * distribution points extension (or from one given address), and finds the HTTP addresses that a
 * certificate extension lists. The requests go through System.Net.Http.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Revocation list download.
/// </summary>
internal sealed class CertificateCollector
{
	/// <summary>
	/// The lists downloaded from url, or, when url is null, from each HTTP address of the
	/// certificate's distribution points. An address that fails is passed over.
	/// </summary>
	internal ICollection<byte[]> DownloadRevocationLists(SerialNumber certificate, string url)
	{
		List<byte[]> lists = new List<byte[]>();
		foreach (string location in url != null ? new List<string> { url } : Locations(certificate, "2.5.29.31", null))
		{
			try
			{
				lists.Add(Fetch(location, null, null));
			}
			catch (HttpRequestException)
			{
			}
		}
		return lists;
	}

	/// <summary>
	/// The body of the reply to a GET of url, or of a POST of request with the given content type.
	/// A reply with an error status throws HttpRequestException.
	/// </summary>
	internal static byte[] Fetch(string url, byte[] request, string contentType)
	{
		using (HttpClient client = new HttpClient())
		{
			HttpResponseMessage response;
			if (request == null)
			{
				response = client.GetAsync(url).GetAwaiter().GetResult();
			}
			else
			{
				ByteArrayContent content = new ByteArrayContent(request);
				content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
				response = client.PostAsync(url, content).GetAwaiter().GetResult();
			}
			using (response)
			{
				response.EnsureSuccessStatusCode();
				return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
			}
		}
	}

	/// <summary>
	/// The HTTP addresses (uniform resource identifiers, general name [6]) in the certificate's
	/// extension with the given identifier; with a method given, only those of the access
	/// descriptions for that method.
	/// </summary>
	internal static List<string> Locations(SerialNumber certificate, string extension, string method)
	{
		List<string> locations = new List<string>();
		X509Extension found = new X509Certificate2(certificate.GetEncoded()).Extensions[extension];
		if (found != null)
		{
			foreach (object item in NodeList.GetInstance(Asn1ValueBase.FromBytes(found.RawData)))
			{
				if (method == null || ObjectIdentifier.GetInstance(NodeList.GetInstance(item)[0]).GetId() == method)
				{
					AddLocations(item, locations);
				}
			}
		}
		return locations;
	}

	private static void AddLocations(object value, List<string> locations)
	{
		if (value is TaggedObject tagged)
		{
			if (tagged.Tag == 6 && tagged.Value is OctetStringValue text)
			{
				string location = System.Text.Encoding.ASCII.GetString(text.GetOctets());
				if (location.StartsWith("http://", System.StringComparison.OrdinalIgnoreCase) || location.StartsWith("https://", System.StringComparison.OrdinalIgnoreCase))
				{
					locations.Add(location);
				}
			}
			else
			{
				AddLocations(tagged.Value, locations);
			}
		}
		else if (value is NodeList list)
		{
			foreach (object item in list)
			{
				AddLocations(item, locations);
			}
		}
	}
}
