/// <summary>
/// Three integer state codes, 0, 1 and 2, kept as static readonly fields rather than constants, so
/// they are read at run time.
/// </summary>
internal struct ModeFlags
{
	public static readonly int StateIdle = 0;

	public static readonly int StateBusy = 1;

	public static readonly int StateDone = 2;
}
