/// <summary>
/// Holds a boolean value with a version number fixed at 1; the name is left unset by the
/// constructor.
/// </summary>
internal sealed class FlagState : EncodedValue2
{
	public FlagState(bool value)
	{
		this.flag = new BooleanValue2(value);
		this.version = new IntegerEncoding(1L);
	}

	private IntegerEncoding version;

	private NamedBlob name;

	private BooleanValue2 flag;
}
