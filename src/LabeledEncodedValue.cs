/// <summary>
/// Encoded value whose ToString returns one fixed looked-up string.
/// </summary>
internal abstract class LabeledEncodedValue : Asn1ValueBase
{
	public override string ToString()
	{
		return StringLookup.sfz(-1029575753);
	}
}
