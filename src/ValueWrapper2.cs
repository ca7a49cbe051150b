/*
 * ValueWrapper2: the first field of an ArgumentBinding, an encoded value of any type kept as it
 * was read and encoded as itself.
 */
/// <summary>
/// Wraps an encoded value of any type.
/// </summary>
internal sealed class ValueWrapper2 : IdentifiedValue
{
	private readonly IdentifiedValue value;

	internal ValueWrapper2(IdentifiedValue value)
	{
		this.value = value;
	}

	public override EncodedValue2 Identity()
	{
		return value.Identity();
	}
}
