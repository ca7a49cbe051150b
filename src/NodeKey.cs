/*
 * A value key made of an id, a kind bit set, a type code and an optional name. Equality and ==
 * compare all four, but the hash leaves out the name, so keys that differ only by name share a
 * hash bucket yet stay unequal.
 */
using System;
using System.Text;

internal partial struct NodeKey
{
	private static short simpleKind = 1;

	private static short fullKind = 2;

	/// <summary>
	/// The default kind is the same bit as fullKind, which is 2.
	/// </summary>
	private static short defaultKind = fullKind;

	private static short namedKind = 8;

	private static long baseId = 0L;

	/// <summary>
	/// Every field is zero and the name is null; kind 0 makes ToString take the last fallback
	/// branch.
	/// </summary>
	public static readonly NodeKey Empty = default(NodeKey);

	private readonly string name;

	private readonly long id;

	private readonly short type;

	private readonly short kind;

	/// <summary>
	/// Builds an unnamed key with id 0 and the simple kind bit.
	/// </summary>
	internal NodeKey(PredefinedColor keyType)
	{
		id = 0L;
		kind = simpleKind;
		name = null;
		type = (short)keyType;
	}

	private NodeKey(long keyId, short keyKind, string keyName, PredefinedColor keyType)
	{
		id = keyId;
		kind = keyKind;
		name = keyName;
		type = (short)keyType;
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder(32);
		stringBuilder.Append(GetType().Name);
		stringBuilder.Append(StringLookup.sfz(-1029290577));
		// Bits are tested in the order 8, 1, 2, so a kind of 3 prints as simple, and the named bit
		// wins over both.
		if ((kind & namedKind) != 0)
		{
			stringBuilder.Append(GetName());
		}
		else if ((kind & simpleKind) != 0)
		{
			stringBuilder.Append(GetName());
		}
		else if ((kind & defaultKind) != 0)
		{
			stringBuilder.Append(StringLookup.sfz(-1029290538));
			stringBuilder.Append(GetA());
			stringBuilder.Append(StringLookup.sfz(-1029292577));
			stringBuilder.Append(GetR());
			stringBuilder.Append(StringLookup.sfz(-1029292600));
			stringBuilder.Append(GetG());
			stringBuilder.Append(StringLookup.sfz(-1029292555));
			stringBuilder.Append(GetB());
		}
		else
		{
			stringBuilder.Append(StringLookup.sfz(-1029290559));
		}
		stringBuilder.Append(']');
		return stringBuilder.ToString();
	}

	public static bool operator ==(NodeKey left, NodeKey right)
	{
		if (left.id != right.id)
		{
			return false;
		}
		if (left.kind != right.kind)
		{
			return false;
		}
		if (left.type == right.type)
		{
			// String == compares by value: two null names match, but a single null does not.
			if (left.name == right.name)
			{
				return true;
			}
			if (left.name == null || right.name == null)
			{
				return false;
			}
			return left.name.Equals(right.name);
		}
		return false;
	}

	public static bool operator !=(NodeKey left, NodeKey right)
	{
		return !(left == right);
	}

	public override bool Equals(object obj)
	{
		if (obj is NodeKey)
		{
			NodeKey other = (NodeKey)obj;
			if (id == other.id && kind == other.kind && type == other.type)
			{
				if (name == other.name)
				{
					return true;
				}
				if (name == null || other.name == null)
				{
					return false;
				}
				return name.Equals(other.name);
			}
		}
		return false;
	}

	public override int GetHashCode()
	{
		return id.GetHashCode() ^ kind.GetHashCode() ^ type.GetHashCode();
	}

	/// <summary>
	/// The colour from its alpha, red, green and blue bytes.
	/// </summary>
	internal static NodeKey FromArgb(int alpha, int red, int green, int blue)
	{
		long argb = (uint)((alpha & 0xFF) << 24 | (red & 0xFF) << 16 | (green & 0xFF) << 8 | (blue & 0xFF));
		return new NodeKey(argb, fullKind, null, 0);
	}

	/// <summary>
	/// The colour text is drawn in when none is set: opaque black.
	/// </summary>
	internal static ColorValue GetDefaultColor()
	{
		return new ColorValue(0, 0, 0);
	}

	/// <summary>
	/// Transparent: white with alpha 0.
	/// </summary>
	internal static NodeKey Transparent()
	{
		return FromArgb(0, 255, 255, 255);
	}

	/// <summary>
	/// The 32-bit ARGB value.
	/// </summary>
	private long Argb()
	{
		return id;
	}

	internal byte GetA()
	{
		return (byte)(Argb() >> 24);
	}

	internal byte GetR()
	{
		return (byte)(Argb() >> 16);
	}

	internal byte GetG()
	{
		return (byte)(Argb() >> 8);
	}

	internal byte GetB()
	{
		return (byte)Argb();
	}

	/// <summary>
	/// The name: the given one, else the colour kind's name for a kind-built key, else the ARGB
	/// value in hex.
	/// </summary>
	private string GetName()
	{
		if (name != null)
		{
			return name;
		}
		if ((kind & simpleKind) != 0)
		{
			return ((PredefinedColor)type).ToString();
		}
		return Argb().ToString("x");
	}

	/// <summary>
	/// The key of the default colour (opaque black, see GetDefaultColor).
	/// </summary>
	internal static NodeKey GetDefault()
	{
		return GetDefaultColor();
	}

	/// <summary>
	/// A new key, of the default kind, whose id no key made before it has (counted from baseId).
	/// </summary>
	internal static NodeKey Create()
	{
		return new NodeKey(System.Threading.Interlocked.Increment(ref baseId), defaultKind, null, 0);
	}

	/// <summary>
	/// Opaque white, the key a new export pass starts its sequence and bottom-punctuation keys at.
	/// </summary>
	internal static NodeKey White()
	{
		return FromArgb(255, 255, 255, 255);
	}

	/// <summary>
	/// Opaque black, the colour of the default brush and of a loader's default node.
	/// </summary>
	internal static NodeKey Black()
	{
		return FromArgb(255, 0, 0, 0);
	}
}
