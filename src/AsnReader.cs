/*
 * AsnReader: reads a certificate status response (status, then the typed response bytes) from a
 * stream and gives the basic signed response it carries.
 */
using System.IO;

/// <summary>
/// Status response reader: SEQUENCE { status, [0] EXPLICIT SEQUENCE { type, OCTET STRING } }.
/// </summary>
internal sealed class AsnReader
{
	private readonly NodeList response;

	internal AsnReader(Stream input)
	{
		MemoryStream bytes = new MemoryStream();
		input.CopyTo(bytes);
		response = NodeList.GetInstance(Asn1ValueBase.FromBytes(bytes.ToArray()));
	}

	/// <summary>
	/// The basic response as a OcspBasicResponse; null when the response carries none (an error
	/// status) or one of another type.
	/// </summary>
	internal object GetBasicResponse()
	{
		if (response.Count() < 2)
		{
			return null;
		}
		NodeList typed = NodeList.GetInstance(((TaggedObject)response[1]).ToEncodedValue());
		if (ObjectIdentifier.GetInstance(typed[0]).GetId() != "1.3.6.1.5.5.7.48.1.1")
		{
			return null;
		}
		byte[] octets = OctetStringValue.GetInstance(typed[1]).GetOctets();
		return new OcspBasicResponse(SignedResponse.GetInstance(Asn1ValueBase.FromBytes(octets)));
	}
}
