/*
 * Asn1AnyValue: the first field of an ArgumentBinding, an encoded value of any type kept as it
 * was read and encoded as itself.
 */
/// <summary>
/// Wraps an encoded value of any type.
/// </summary>
internal sealed class Asn1AnyValue : IdentifiedValue
{
	private readonly IdentifiedValue value;

	internal Asn1AnyValue(IdentifiedValue value)
	{
		this.value = value;
	}

	public override Asn1ValueBase Identity()
	{
		return value.Identity();
	}
}
