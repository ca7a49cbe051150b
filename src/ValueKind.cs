/*
 * ValueKind: the universal ASN.1 tag numbers of the encoded values (X.690).
 */

/// <summary>
/// Universal class tag numbers; the value is the tag number written in the identifier octet.
/// </summary>
internal enum ValueKind
{
	Boolean = 1,
	Integer = 2,
	BitString = 3,
	OctetString = 4,
	Null = 5,
	ObjectIdentifier = 6,
	Utf8String = 12,
	Sequence = 16,
	Set = 17,
	PrintableString = 19,
	Ia5String = 22,
	UtcTime = 23,
	GeneralizedTime = 24,
	VisibleString = 26,
	BmpString = 30,
}
