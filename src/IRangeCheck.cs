/// <summary>
/// Abstract check of whether a start and end pair lies in range.
/// </summary>
internal abstract class IRangeCheck
{
	internal abstract bool IsInRange(int start, int end);
}
