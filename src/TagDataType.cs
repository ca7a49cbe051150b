/*
 * Fixed set of tag value types. Each pairs a display name with a dje data kind and a size in bytes
 * per value: 1 for byte, ASCII and undefined; 2 for shorts; 4 for longs and floats; 8 for
 * rationals and doubles. The private constructor means these static instances are the only ones.
 * ToString is delegated to xis.
 */
using System;
using System.Linq;
using System.Text;

internal sealed partial class TagDataType
{
	private TagDataType(string name, dje dataType, int size)
	{
		this.name = name;
		this.dataType = dataType;
		this.size = size;
	}

	internal static readonly TagDataType Byte = new TagDataType(StringLookup.sfz(-1029657841), dje.Int8Unsigned, 1);

	internal static readonly TagDataType Ascii = new TagDataType(StringLookup.sfz(-1029657800), dje.String, 1);

	internal static readonly TagDataType Short = new TagDataType(StringLookup.sfz(-1029657817), dje.Int16Unsigned, 2);

	internal static readonly TagDataType Long = new TagDataType(StringLookup.sfz(-1029657774), dje.Int32Unsigned, 4);

	/// <summary>
	/// A rational is two 4-byte integers, a numerator and a denominator, hence 8 bytes.
	/// </summary>
	internal static readonly TagDataType Rational = new TagDataType(StringLookup.sfz(-1029657762), dje.RationalUnsigned, 8);

	internal static readonly TagDataType SByte = new TagDataType(StringLookup.sfz(-1029657778), dje.Int8Signed, 1);

	internal static readonly TagDataType Undefined = new TagDataType(StringLookup.sfz(-1029657734), dje.Undefined, 1);

	internal static readonly TagDataType SShort = new TagDataType(StringLookup.sfz(-1029657750), dje.Int16Signed, 2);

	internal static readonly TagDataType SLong = new TagDataType(StringLookup.sfz(-1029657959), dje.Int32Signed, 4);

	internal static readonly TagDataType SRational = new TagDataType(StringLookup.sfz(-1029657979), dje.RationalSigned, 8);

	internal static readonly TagDataType Float = new TagDataType(StringLookup.sfz(-1029657931), dje.Single, 4);

	internal static readonly TagDataType Double = new TagDataType(StringLookup.sfz(-1029657952), dje.Double, 8);

	private string name;

	/// <summary>
	/// Size of a single value in bytes; three Short values therefore occupy 6 bytes.
	/// </summary>
	private int size;

	private dje dataType;

	public override string ToString()
	{
		return this.xis();
	}

	/// <summary>
	/// The display name of this type.
	/// </summary>
	internal string xis()
	{
		return this.name;
	}
}
