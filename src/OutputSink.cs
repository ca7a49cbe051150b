/*
 * OutputSink: the raw RSA operation on one block: the block as a number raised to the key's
 * exponent modulo its modulus (public exponent to encrypt or verify, private to sign or decrypt).
 */
using System;
using System.Numerics;

/// <summary>
/// RSA block operation.
/// </summary>
internal sealed class OutputSink
{
	private RsaKeyParameters key;

	internal void Init(bool forEncryption, KeyMaterial parameters)
	{
		key = parameters as RsaKeyParameters;
		if (key == null)
		{
			throw new ArgumentException(nameof(parameters));
		}
	}

	/// <summary>
	/// The result at the modulus's byte length, or without leading zeros when the input was
	/// longer than the result.
	/// </summary>
	internal byte[] ProcessBlock(byte[] input, int offset, int length)
	{
		byte[] unsigned = new byte[length + 1];
		Array.Copy(input, offset, unsigned, 1, length);
		BigInteger value = new ArbitraryPrecisionInteger(unsigned).Value;
		BigInteger modulus = key.GetModulus().Value;
		if (value >= modulus)
		{
			throw new ArgumentException(nameof(input));
		}
		byte[] result = new ArbitraryPrecisionInteger(BigInteger.ModPow(value, key.GetExponent().Value, modulus)).ToByteArray();
		int size = (key.GetModulus().GetSize() + 7) / 8;
		byte[] output = new byte[size];
		int skip = Math.Max(0, result.Length - size);
		Array.Copy(result, skip, output, size - (result.Length - skip), result.Length - skip);
		return output;
	}
}
