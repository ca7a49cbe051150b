/*
 * Holds a key pair, the identifier of its kind and optional seed bytes, built either from an
 * existing pair or by reading a node's parameters and a value list. The identifier decides how the
 * parameters are read: OidRootAA takes one modulus, while OidRootAB takes a degree, a basis
 * identifier and one or three terms.
 */
using System;
using System.Text;

#pragma warning disable 1591

sealed class ProjectionCompiler : IdentifiedValue
{
	private readonly EllipticCurveBase pair;
	private readonly byte[] seed;
	private readonly ObjectIdentifier identifier;
	public ProjectionCompiler(EllipticCurveBase keyPair, byte[] seedBytes)
	{
		if (keyPair == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029543521));
		}

		pair = keyPair;
		seed = ByteArrayHelper.Clone(seedBytes);
		if (keyPair is ModulusPair) 
		{
			identifier = OidRegistry.OidRootAA;
		}
		else if (keyPair is PairRange) 
		{
			identifier = OidRegistry.OidRootAB;
		}
		else
		{
			throw new System.ArgumentException(StringLookup.Get(-1029543544));
		}
	}

	public ProjectionCompiler(ContentNode node, NodeList values)
	{
		if (node == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029543472));
		}

		if (values == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029543459));
		}

		identifier = node.GetIdentifier();
		ArbitraryPrecisionInteger modulus; int degree; NodeList parameters; int term2; int term3;
		if (identifier.Equals(OidRegistry.OidRootAA)) 
		{
			modulus = ((ByteData)node.GetParameters()).GetValue();
			// values[0] and values[1] are read as octet strings and turned into numbers under the
			// modulus to form the pair.
			CurveFieldValue first = new CurveFieldValue(modulus, (OctetStringValue)values[0]);
			CurveFieldValue second = new CurveFieldValue(modulus, (OctetStringValue)values[1]);
			pair = new ModulusPair(modulus, first.GetElement().ToBigNumber(), second.GetElement().ToBigNumber());
		}
		else if (identifier.Equals(OidRegistry.OidRootAB)) 
		{
			parameters = (NodeList)node.GetParameters();
			degree = ((ByteData)parameters[0]).GetValue().ToInt32();
			ObjectIdentifier basis = (ObjectIdentifier)parameters[1];
			int term1 = 0;
			term2 = 0;
			term3 = 0;
			// With basis OidRootABA a single term sits at parameters[2]; with any other basis
			// parameters[2] is a sequence of three terms, and in the first case term2 and term3
			// stay 0.
			if (basis.Equals(OidRegistry.OidRootABA)) 
			{
				term1 = ((ByteData)parameters[2]).GetValue().ToInt32();
			}
			else
			{
				NodeList terms = (NodeList)parameters[2];
				term1 = ((ByteData)terms[0]).GetValue().ToInt32();
				term2 = ((ByteData)terms[1]).GetValue().ToInt32();
				term3 = ((ByteData)terms[2]).GetValue().ToInt32();
			}

			CurveFieldValue first = new CurveFieldValue(degree, term1, term2, term3, (OctetStringValue)values[0]);
			CurveFieldValue second = new CurveFieldValue(degree, term1, term2, term3, (OctetStringValue)values[1]);
			pair = new PairRange(degree, term1, term2, term3, first.GetElement().ToBigNumber(), second.GetElement().ToBigNumber());
		}
		else
		{
			throw new System.ArgumentException("Unsupported identifier.");
		}

		// A third value, when present, is a bit string whose bytes become the seed; with two
		// values the seed stays null.
		if (values.GetCount() == 3) 
		{
			seed = ((BitStringValue)values[2]).GetBytes();
		}
	}

	/// <summary>
	/// SEQUENCE { a, b (octet strings of the field size), seed BIT STRING OPTIONAL }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		int size = pair is ModulusPair prime ? (prime.GetModulus().GetSize() + 7) / 8 : (((BinaryFieldElement)pair.GetCoefficientA()).GetFieldSize() + 7) / 8;
		return NodeList.Of(new OctetStringValue(Pad(pair.GetCoefficientA().ToBigNumber().ToByteArray(), size)), new OctetStringValue(Pad(pair.second.ToBigNumber().ToByteArray(), size)), seed == null ? null : new BitStringValue(seed));
	}

	private static byte[] Pad(byte[] bytes, int size)
	{
		byte[] result = new byte[size];
		int skip = Math.Max(0, bytes.Length - size);
		Array.Copy(bytes, skip, result, size - (bytes.Length - skip), bytes.Length - skip);
		return result;
	}
}
