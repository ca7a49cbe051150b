/*
 * Stores a value as bytes: int and ArbitraryPrecisionInteger inputs go through ToByteArray, while a byte[] is kept as
 * the same array, so later edits to it show in Data.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed partial class ByteData : Asn1ValueBase
{
	internal byte[] Data;

	internal ByteData(int value)
	{
		Data = ArbitraryPrecisionInteger.hes(value).ToByteArray();
	}

	internal ByteData(ArbitraryPrecisionInteger value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029562239));
		}
		Data = value.ToByteArray();
	}

	internal ByteData(byte[] bytes)
	{
		Data = bytes;
	}

	public override string ToString()
	{
		return GetValue().ToString();
	}
	/// <summary>
	/// The integer value of the two's-complement bytes.
	/// </summary>
	internal ArbitraryPrecisionInteger GetValue()
	{
		return new ArbitraryPrecisionInteger(Data);
	}

	internal ArbitraryPrecisionInteger GetNumber()
	{
		return GetValue();
	}

	internal static ByteData FromObject(object obj)
	{
		if (obj == null || obj is ByteData)
		{
			return (ByteData)obj;
		}
		if (obj is IdentifiedValue value && value.Identity() is ByteData integer)
		{
			return integer;
		}
		throw new ArgumentException(StringLookup.sfz(-1029562239));
	}

	/// <summary>
	/// The integer inside a tagged value: its single element when explicit (or when the inner
	/// value already is an integer), otherwise the implicit contents.
	/// </summary>
	internal static ByteData FromObject(TaggedObject tagged, bool isExplicit)
	{
		IdentifiedValue inner = tagged.ToEncodedValue();
		if (isExplicit || inner is ByteData)
		{
			return FromObject(inner);
		}
		return new ByteData(((OctetStringValue)inner).GetOctets());
	}

	internal static ByteData FromTagged(TaggedObject tagged, bool isExplicit)
	{
		return FromObject(tagged, isExplicit);
	}

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.Integer, Data);
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return ByteArrayHelper.AreEqual(Data, ((ByteData)other).Data);
	}

	public override int GetKind()
	{
		return (int)ValueKind.Integer;
	}
}
