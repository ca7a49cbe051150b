/*
 * DefaultState: the ASN.1 NULL value (an empty universal element 5), e.g. the absent parameters
 * of an algorithm identifier. One shared instance serves everywhere.
 */

/// <summary>
/// ASN.1 NULL.
/// </summary>
internal sealed class DefaultState : Asn1ValueBase
{
	internal static readonly DefaultState Value = new DefaultState(0);

	/// <summary>
	/// The argument carries nothing; every NULL is alike.
	/// </summary>
	internal DefaultState(int unused) : base(ValueKind.Null)
	{
	}

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.Null, new byte[0]);
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return true;
	}

	public override int GetKind()
	{
		return (int)ValueKind.Null;
	}
}
