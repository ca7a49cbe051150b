/*
 * Holds five boolean flags, all set to true by the constructor, so every new instance starts with
 * all five true.
 */
#pragma warning disable
internal sealed class FlagHolder : dpq
{
	private bool firstFlag;

	private bool secondFlag;

	private bool thirdFlag;

	private bool fourthFlag;

	private bool fifthFlag;

	public FlagHolder()
	{
		fifthFlag = true;
		fourthFlag = true;
		thirdFlag = true;
		secondFlag = true;
		firstFlag = true;
	}
}
