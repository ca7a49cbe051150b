/*
 * KeyIdentifierParser: reads a public key record (KeyIdentifierSequence) from its DER bytes.
 */

/// <summary>
/// Public key record reader.
/// </summary>
internal static class KeyIdentifierParser
{
	internal static KeyIdentifierSequence Parse(byte[] data)
	{
		return KeyIdentifierSequence.GetInstance(Asn1ValueBase.FromBytes(data));
	}
}
