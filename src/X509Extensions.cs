/*
 * X509Extensions: the extensions of a certificate or revocation list, a SEQUENCE of
 * { identifier, critical BOOLEAN OPTIONAL, value OCTET STRING }, usually inside an explicit
 * context tag.
 */
using System;

/// <summary>
/// X.509 extensions, kept as the sequence they were read from.
/// </summary>
internal sealed class X509Extensions : IdentifiedValue
{
	private readonly NodeList sequence;

	private X509Extensions(NodeList sequence)
	{
		this.sequence = sequence;
	}

	/// <summary>
	/// Reads the sequence itself, or the one an explicit tag holds.
	/// </summary>
	internal static X509Extensions FromObject(object obj)
	{
		if (obj == null || obj is X509Extensions)
		{
			return (X509Extensions)obj;
		}
		if (obj is TaggedObject tagged)
		{
			return FromObject(tagged.ToEncodedValue());
		}
		return new X509Extensions(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// The value of the extension with the given identifier, or null when it is absent.
	/// </summary>
	internal OctetStringValue GetValue(ObjectIdentifier identifier)
	{
		foreach (object item in sequence)
		{
			NodeList extension = NodeList.GetInstance(item);
			if (identifier.Equals(extension[0]))
			{
				return OctetStringValue.GetInstance(extension[extension.Count() - 1]);
			}
		}
		return null;
	}

	public override Asn1ValueBase Identity()
	{
		return sequence;
	}

 /// <summary>
 /// The extensions inside a tagged value (explicitly tagged, as they always are).
 /// </summary>
 internal static X509Extensions FromTagged(TaggedObject tagged, bool isExplicit)
 {
  return FromObject(tagged.ToEncodedValue());
 }
}
