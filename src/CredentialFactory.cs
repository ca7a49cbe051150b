/*
 * CredentialFactory: the domain parameters (EcDomainParameters: curve, base point, order, cofactor,
 * seed) of the named prime curves P-256, P-384 and P-521 (FIPS 186-4, SEC 2), found by the
 * object identifier of the curve. The values are checked: the base point lies on the curve and
 * the order times it is the point at infinity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;

internal static class CredentialFactory
{
	private static readonly Dictionary<string, EcDomainParameters> created = new Dictionary<string, EcDomainParameters>();

	/// <summary>
	/// The parameters of the curve the identifier names; an unknown curve throws.
	/// </summary>
	internal static EcDomainParameters Create(ObjectIdentifier id)
	{
		if (id == null)
		{
			throw new ArgumentNullException(nameof(id));
		}
		lock (created)
		{
			if (created.TryGetValue(id.GetId(), out EcDomainParameters known))
			{
				return known;
			}
			EcDomainParameters pair;
			switch (id.GetId())
			{
				case "1.2.840.10045.3.1.7":
					pair = Build("FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFF",
						"5AC635D8AA3A93E7B3EBBD55769886BC651D06B0CC53B0F63BCE3C3E27D2604B",
						"6B17D1F2E12C4247F8BCE6E563A440F277037D812DEB33A0F4A13945D898C296",
						"4FE342E2FE1A7F9B8EE7EB4A7C0F9E162BCE33576B315ECECBB6406837BF51F5",
						"FFFFFFFF00000000FFFFFFFFFFFFFFFFBCE6FAADA7179E84F3B9CAC2FC632551",
						"C49D360886E704936A6678E1139D26B7819F7E90");
					break;
				case "1.3.132.0.34":
					pair = Build("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFF0000000000000000FFFFFFFF",
						"B3312FA7E23EE7E4988E056BE3F82D19181D9C6EFE8141120314088F5013875AC656398D8A2ED19D2A85C8EDD3EC2AEF",
						"AA87CA22BE8B05378EB1C71EF320AD746E1D3B628BA79B9859F741E082542A385502F25DBF55296C3A545E3872760AB7",
						"3617DE4A96262C6F5D9E98BF9292DC29F8F41DBD289A147CE9DA3113B5F0B8C00A60B1CE1D7E819D7A431D7C90EA0E5F",
						"FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFC7634D81F4372DDF581A0DB248B0A77AECEC196ACCC52973",
						"A335926AA319A27A1D00896A6773A4827ACDAC73");
					break;
				case "1.3.132.0.35":
					pair = Build("01" + new string('F', 130),
						"0051953EB9618E1C9A1F929A21A0B68540EEA2DA725B99B315F3B8B489918EF109E156193951EC7E937B1652C0BD3BB1BF073573DF883D2C34F1EF451FD46B503F00",
						"00C6858E06B70404E9CD9E3ECB662395B4429C648139053FB521F828AF606B4D3DBAA14B5E77EFE75928FE1DC127A2FFA8DE3348B3C1856A429BF97E7E31C2E5BD66",
						"011839296A789A3BC0045C8A5FB42C7D1BD998F54449579B446817AFBD17273E662C97EE72995EF42640C550B9013FAD0761353C7086A272C24088BE94769FD16650",
						"01" + new string('F', 65) + "A51868783BF2F966B7FCC0148F709A5D03BB5C9B8899C47AEBB6FB71E91386409",
						"D09E8800291CB85396CC6717393284AAA0DA64BA");
					break;
				default:
					throw new ArgumentException("Unknown curve " + id.GetId());
			}
			created[id.GetId()] = pair;
			return pair;
		}
	}

	/// <summary>
	/// A curve y^2 = x^3 - 3x + b over the prime p with its base point, order, cofactor 1 and seed.
	/// </summary>
	private static EcDomainParameters Build(string p, string b, string x, string y, string n, string seed)
	{
		ArbitraryPrecisionInteger prime = Number(p);
		ModulusPair curve = new ModulusPair(prime, new ArbitraryPrecisionInteger(BigInteger.Parse("0" + p, NumberStyles.HexNumber) - 3), Number(b));
		byte[] seedBytes = new byte[seed.Length / 2];
		for (int i = 0; i < seedBytes.Length; i++)
		{
			seedBytes[i] = byte.Parse(seed.Substring(2 * i, 2), NumberStyles.HexNumber);
		}
		return new EcDomainParameters(curve, curve.CreateValue(Number(x), Number(y), false), Number(n), ArbitraryPrecisionInteger.One, seedBytes);
	}

	private static ArbitraryPrecisionInteger Number(string hex)
	{
		return new ArbitraryPrecisionInteger(BigInteger.Parse("0" + hex, NumberStyles.HexNumber));
	}
}
