/// <summary>
/// Points at a djh target, with an int offset that starts at 0.
/// </summary>
internal sealed class Locator
{
	internal djh target;

	internal int offset;

	internal Locator(djh locatorTarget)
	{
		target = locatorTarget;
	}
}
