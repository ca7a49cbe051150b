/// <summary>
/// Holds a boolean value with a version number fixed at 1; the name is left unset by the
/// constructor.
/// </summary>
internal sealed class FlagState : Asn1ValueBase
{
	public FlagState(bool value)
	{
		this.flag = new DerBooleanValue(value);
		this.version = new IntegerEncoding(1L);
	}

	private IntegerEncoding version;

	private NamedBlob name;

	private DerBooleanValue flag;

	/// <summary>
	/// SEQUENCE { version, name OPTIONAL, flag }.
	/// </summary>
	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0x20, (int)ValueKind.Sequence, EncodeAll(NodeList.Of(this.version, this.name, this.flag)));
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		FlagState state = (FlagState)other;
		return Equals(this.version, state.version) && Equals(this.name, state.name) && Equals(this.flag, state.flag);
	}

	public override int GetKind()
	{
		return (int)ValueKind.Sequence;
	}
}
