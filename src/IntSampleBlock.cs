/*
 * IntSampleBlock: a SampleBlockBase whose samples are ints (kind 3). GetKind(object) takes the int array that
 * holds the block's samples.
 */
internal sealed class IntSampleBlock : SampleBlockBase
{
	/// <summary>
	/// The block's samples, row by row from Offset.
	/// </summary>
	internal int[] Data;

	public override int GetKind()
	{
		return 3;
	}

	public override void GetKind(object value)
	{
		Data = (int[])value;
	}
}
