/*
 * Fixed set of tag value types. Each pairs a display name with a TiffFieldType data kind and a size in bytes
 * per value: 1 for byte, ASCII and undefined; 2 for shorts; 4 for longs and floats; 8 for
 * rationals and doubles. The private constructor means these static instances are the only ones.
 * ToString is delegated to GetName.
 */
using System;
using System.Linq;
using System.Text;

internal sealed partial class TagDataType
{
	private TagDataType(string name, TiffFieldType dataType, int size)
	{
		this.name = name;
		this.dataType = dataType;
		this.size = size;
	}

	internal static readonly TagDataType Byte = new TagDataType(StringLookup.sfz(-1029657841), TiffFieldType.Int8Unsigned, 1);

	internal static readonly TagDataType Ascii = new TagDataType(StringLookup.sfz(-1029657800), TiffFieldType.String, 1);

	internal static readonly TagDataType Short = new TagDataType(StringLookup.sfz(-1029657817), TiffFieldType.Int16Unsigned, 2);

	internal static readonly TagDataType Long = new TagDataType(StringLookup.sfz(-1029657774), TiffFieldType.Int32Unsigned, 4);

	/// <summary>
	/// A rational is two 4-byte integers, a numerator and a denominator, hence 8 bytes.
	/// </summary>
	internal static readonly TagDataType Rational = new TagDataType(StringLookup.sfz(-1029657762), TiffFieldType.RationalUnsigned, 8);

	internal static readonly TagDataType SByte = new TagDataType(StringLookup.sfz(-1029657778), TiffFieldType.Int8Signed, 1);

	internal static readonly TagDataType Undefined = new TagDataType(StringLookup.sfz(-1029657734), TiffFieldType.Undefined, 1);

	internal static readonly TagDataType SShort = new TagDataType(StringLookup.sfz(-1029657750), TiffFieldType.Int16Signed, 2);

	internal static readonly TagDataType SLong = new TagDataType(StringLookup.sfz(-1029657959), TiffFieldType.Int32Signed, 4);

	internal static readonly TagDataType SRational = new TagDataType(StringLookup.sfz(-1029657979), TiffFieldType.RationalSigned, 8);

	internal static readonly TagDataType Float = new TagDataType(StringLookup.sfz(-1029657931), TiffFieldType.Single, 4);

	internal static readonly TagDataType Double = new TagDataType(StringLookup.sfz(-1029657952), TiffFieldType.Double, 8);

	private string name;

	/// <summary>
	/// Size of a single value in bytes; three Short values therefore occupy 6 bytes.
	/// </summary>
	private int size;

	private TiffFieldType dataType;

	public override string ToString()
	{
		return this.GetName();
	}

	/// <summary>
	/// The display name of this type.
	/// </summary>
	internal string GetName()
	{
		return this.name;
	}
}
