using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class AsyncReadState
{
	private byte[] buffer;

	private Stream stream;

	internal int Count;

	internal FieldValue Value;

	/// <summary>
	/// The event starts unsignaled, so a wait on it blocks until something sets it.
	/// </summary>
	private ManualResetEvent completed = new ManualResetEvent(false);

	internal AsyncReadState()
	{
	}

	/// <summary>
	/// Asks the status responder at url (when null, the first HTTP address of the certificate's
	/// authority information access for the status protocol) about the certificate issued by
	/// issuer, and gives the signed basic response; null when there is no address or the
	/// responder sent none.
	/// </summary>
	internal OcspBasicResponse FetchOcspResponse(SerialNumber certificate, SerialNumber issuer, string url)
	{
		if (url == null)
		{
			System.Collections.Generic.List<string> locations = CertificateCollector.Locations(certificate, "1.3.6.1.5.5.7.1.1", "1.3.6.1.5.5.7.48.1");
			if (locations.Count == 0)
			{
				return null;
			}
			url = locations[0];
		}
		// The certificate is named by SHA-1 hashes of its issuer's name and public key bits and by
		// its serial number: SEQUENCE { SEQUENCE { SEQUENCE OF SEQUENCE { CertID } } }.
		byte[] keyBits = BitStringValue.FromObject(NodeList.GetInstance(Asn1ValueBase.FromBytes(issuer.GetKeyBytes()))[1]).GetBytes();
		byte[] request;
		using (System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create())
		{
			EnvelopeData id = new EnvelopeData(new SequenceNode(new ObjectIdentifier("1.3.14.3.2.26"), DefaultState.Value), new OctetStringValue(sha1.ComputeHash(certificate.GetIssuer().GetBytes())), new OctetStringValue(sha1.ComputeHash(keyBits)), new ByteData(certificate.GetSerial()));
			request = NodeList.Of(NodeList.Of(NodeList.Of(NodeList.Of(id)))).GetEncoded();
		}
		buffer = CertificateCollector.Fetch(url, request, "application/ocsp-request");
		Count = buffer.Length;
		return new AsnReader(new MemoryStream(buffer)).GetBasicResponse() as OcspBasicResponse;
	}

	/// <summary>
	/// The body of the last reply FetchOcspResponse received (the whole status response).
	/// </summary>
	internal byte[] ReadBuffer()
	{
		return buffer;
	}
}
