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
		choiceTag = tagged.GetVersion();
		int num = tagged.GetVersion();
		if (num == 0 || num == 2)
		{
			parameters = new DefaultState(0);
		}
	}

	/// <summary>
	/// The choice as an implicitly tagged value: the tag read, around the parameters (NULL when
	/// none were set).
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return new ContextValue(false, choiceTag, parameters ?? DefaultState.Value);
	}

	/// <summary>
	/// The tag of the choice.
	/// </summary>
	internal int GetTag()
	{
		return choiceTag;
	}
}
