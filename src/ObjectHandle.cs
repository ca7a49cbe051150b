/*
 * ObjectHandle: an X.500 distinguished name (the issuer or subject of a certificate or a
 * revocation list): a SEQUENCE of relative names, each a SET of { type, value } pairs. Two names
 * are equal when their DER encodings are.
 */
using System;
using System.Text;

/// <summary>
/// Distinguished name, kept as the sequence it was read from.
/// </summary>
internal sealed class ObjectHandle : IdentifiedValue
{
	private readonly NodeList sequence;

	private ObjectHandle(NodeList sequence)
	{
		this.sequence = sequence;
	}

	internal static ObjectHandle GetInstance(object obj)
	{
		if (obj == null || obj is ObjectHandle)
		{
			return (ObjectHandle)obj;
		}
		return new ObjectHandle(NodeList.GetInstance(obj));
	}

	internal static ObjectHandle FromObject(object obj)
	{
		return GetInstance(obj);
	}

	/// <summary>
	/// The DER encoding of the name.
	/// </summary>
	internal byte[] GetBytes()
	{
		return sequence.GetEncoded();
	}

	public override Asn1ValueBase Identity()
	{
		return sequence;
	}

	/// <summary>
	/// The name as text: its attributes from the last relative name to the first (RFC 4514
	/// order), each written type=value with the dotted type, separated by commas; several values
	/// of one relative name are joined with '+'.
	/// </summary>
	public override string ToString()
	{
		StringBuilder text = new StringBuilder();
		for (int i = sequence.Count() - 1; i >= 0; i--)
		{
			if (text.Length > 0)
			{
				text.Append(',');
			}
			bool first = true;
			foreach (object pair in (System.Collections.IEnumerable)sequence[i].Identity())
			{
				NodeList attribute = NodeList.GetInstance(pair);
				if (!first)
				{
					text.Append('+');
				}
				first = false;
				text.Append(ObjectIdentifier.GetInstance(attribute[0]).GetId()).Append('=');
				IdentifiedValue value = attribute[1];
				text.Append(value is ITextValue s ? s.GetDisplayText() : value.ToString());
			}
		}
		return text.ToString();
	}

 /// <summary>
 /// Whether the other name is the same name (equal encodings).
 /// </summary>
 internal bool IsSameName(ObjectHandle other)
 {
  return other != null && Equals(other);
 }
}
