/// <summary>
/// Pairs an index with a flag that marks whether its token is the last one.
/// </summary>
internal sealed class IndexFlag
{
	private int index;

	private bool isLast;

	internal IndexFlag(int i, bool lastToken)
	{
		index = i;
		isLast = lastToken;
	}
}
