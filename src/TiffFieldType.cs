/*
 * The kind of data a TIFF/EXIF tag value holds, numbered by the TIFF field type codes
 * (1 BYTE ... 12 DOUBLE).
 */

/// <summary>
/// Data kind of a TIFF/EXIF tag value.
/// </summary>
internal enum TiffFieldType
{
	Int8Unsigned = 1,
	String = 2,
	Int16Unsigned = 3,
	Int32Unsigned = 4,
	RationalUnsigned = 5,
	Int8Signed = 6,
	Undefined = 7,
	Int16Signed = 8,
	Int32Signed = 9,
	RationalSigned = 10,
	Single = 11,
	Double = 12
}
