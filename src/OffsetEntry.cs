/*
 * Pairs a value with an object number and generation, both converted to int, or keeps a direct
 * value on its own with no numbers.
 */
#region OffsetEntry class
internal sealed class OffsetEntry
{
	#region private variables
	private int objectNumber;

	private int generation;

	private NodeValue value;

	private NodeValue directValue;
	#endregion private variables

	#region ctors
	internal OffsetEntry(NumericValue number, NumericValue generationNumber, NodeValue entry)
	{
		objectNumber = number.ToInt32();
		generation = generationNumber.ToInt32();
		value = entry;
	}

	internal OffsetEntry(NodeValue entry)
	{
		directValue = entry;
	}
	#endregion ctors
}
#endregion OffsetEntry class
