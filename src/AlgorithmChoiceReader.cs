/*
 * Keeps the first value read from the tagged object as its tag; a second read of 0 or 2 sets
 * default parameters.
 */
#pragma warning disable
internal sealed class AlgorithmChoiceReader : IdentifiedValue
{
	private int choiceTag;

	private IdentifiedValue parameters;

	internal AlgorithmChoiceReader(TaggedObject tagged)
	{
		choiceTag = tagged.__nfd4c876b509179a83606284e();
		int num = tagged.__nfd4c876b509179a83606284e();
		if (num == 0 || num == 2)
		{
			parameters = new DefaultState(0);
		}
	}
}
