/*
 * OctetValue: an ASN.1 OCTET STRING made from bytes (DER form).
 */

/// <summary>
/// OCTET STRING made from bytes.
/// </summary>
internal sealed class OctetValue : OctetStringValue
{
	internal OctetValue(byte[] data) : base(data)
	{
	}
}
