/// <summary>
/// Holds an owner, a readiness flag that starts false and a name that starts empty.
/// </summary>
internal sealed class Registry
{
	public Registry()
	{
	}

	private object owner;

	internal bool isReady;

	private string name = string.Empty;
}
