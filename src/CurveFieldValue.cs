/*
 * CurveFieldValue: a curve coefficient as written in curve parameters: the big-endian bytes of a
 * field element, read in a prime field (by its modulus) or a binary field (by its degree and
 * reduction terms).
 */

/// <summary>
/// Field element read from an octet string.
/// </summary>
internal sealed class CurveFieldValue
{
	private readonly FieldElementBase element;

	internal CurveFieldValue(ArbitraryPrecisionInteger modulus, OctetStringValue octets)
	{
		element = new PrimeFieldElement(modulus, ToNumber(octets));
	}

	internal CurveFieldValue(int m, int k1, int k2, int k3, OctetStringValue octets)
	{
		element = new BinaryFieldElement(m, k1, k2, k3, ToNumber(octets));
	}

	/// <summary>
	/// The octets as an unsigned big-endian number.
	/// </summary>
	private static ArbitraryPrecisionInteger ToNumber(OctetStringValue octets)
	{
		byte[] bytes = octets.GetOctets();
		byte[] unsigned = new byte[bytes.Length + 1];
		System.Array.Copy(bytes, 0, unsigned, 1, bytes.Length);
		return new ArbitraryPrecisionInteger(unsigned);
	}

	internal FieldElementBase GetElement()
	{
		return element;
	}
}
